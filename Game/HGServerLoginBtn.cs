/*
 * Logs the user into the game server, then loads the data the lobby needs as a chain of requests,
 * each sent from the success handler of the step before. The chain runs login, user info, friend
 * info, an optional add-all-friends step, shop skins, shop levels, shop accessories, slot
 * accessories and slot skills, and ends by loading the 3_Lobby scene. Start sends the first login
 * itself and OnClick resends it; both hide the button and show the loading animation while
 * waiting. Each Fail handler shows a popup and logs the failing step to the server, and each Error
 * handler shows a popup that returns to the first scene.
 */
using UnityEngine;

/// <summary>
/// [HGServerLoginBtn]
/// 게임서버 로그인
/// </summary>
public class HGServerLoginBtn : MonoBehaviour
{
	UISlicedSprite		UIBtnSprite;
	BoxCollider			Collider;
	GameObject			GameSeverLoginInfoGame;
	GameObject			LoadingAniGame;
	UILabel				LoginStateTextSprite;
	bool				bGameServerBtnClick;

	// Use this for initialization
	void Start() 
	{
		// Start needs a Background child with a UISlicedSprite, a LoadingAnimation sibling and an
		// active object named GSverLogingInfoLabel; if any is missing this throws and the login is
		// never sent.
		UIBtnSprite = transform.FindChild("Background").GetComponent<UISlicedSprite>();
		Collider = transform.GetComponent<BoxCollider>();

		GameSeverLoginInfoGame = GameObject.Find("GSverLogingInfoLabel");
		LoginStateTextSprite = GameSeverLoginInfoGame.GetComponent<UILabel>();
		LoadingAniGame = transform.parent.transform.FindChild("LoadingAnimation").gameObject;

		// The button is disabled before the request, so its collider takes no clicks while the
		// login is in flight.
		GameServerBtnDisable();
		
		LoginStateTextSprite.text = HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_MESSAGE, 28);

		// The login request carries the Facebook ID and the app version code.
		HEtcMng.I.AuthenticationRequest.SendLogin(HFBookMng.I.sFacebookID, JVersionMng.I.versioncode);
	}
	
	// Update is called once per frame
	void Update() 
	{
	}

	void OnClick()
	{
		// This repeats the Start sequence, used to retry after OnLoginError has re-enabled the
		// button.
		GameServerBtnDisable();
		LoginStateTextSprite.text = HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_MESSAGE, 28);

		HEtcMng.I.AuthenticationRequest.SendLogin(HFBookMng.I.sFacebookID, JVersionMng.I.versioncode);

		bGameServerBtnClick = true;
	}

	void OnFriendAddAllOverlap()
	{
		
	}

	//// Authentication ////////////////////////////////////////////////////////////////////////////////////////////////////////////

	void OnLoginOk()
	{
		HEtcMng.I.AuthenticationRequest.SendInfo(Mng.I.MeUserInfo.UserTable.user.ToString());
	}

	void OnLoginFail()
	{
		// A failed login goes to the subscribe scene instead of retrying, and the button stays
		// disabled.
		GameServerBtnDisable();
		HGSLoginSceneMng.I.ChangeScene(E_H_2_LOGINSCENE.E_GAMESERVER_SUBSCRIBE_SCENE);

		HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnLoginFail() [HGServerLoginBtn.cs]");
	}

	void OnLoginError()
	{
		// This is the only handler that re-enables the button, so the user can retry the login
		// after an error.
		GameServerBtnEnable();

		HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", new Vector3(0.0f, 0.0f, -5.0f), 1, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
	}

	//// User_Info /////////////////////////////////////////////////////////////////////////////////////////////////////////////////

	void OnUserInfoSuccess()
	{
		HEtcMng.I.FriendRequest.SendFriendInfo(Mng.I.MeUserInfo.UserTable.user.ToString());
		// Message 31 replaces message 28 in the status label once user info has arrived.
		LoginStateTextSprite.text = HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_MESSAGE, 31);
	}

	void OnUserInfoFail()
	{
		// The popup's button is HReGetUserInfoBtn, which closes the popup and sends SendInfo
		// again, resuming the chain at this step.
		HPrefabMng.I.CreateMessagePopupPrefab("HReGetUserInfoBtn", new Vector3(0.0f, 0.0f,  -1.0f),39,40, false, E_H_POPUPWINDOWTYPE.E_OK);
		HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnUserInfoFail() [HGServerLoginBtn.cs]");
	}

	void OnUserInfoError()
	{
		HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", new Vector3(0.0f, 0.0f, -5.0f), 1, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
	}

	//// FriendInfo ////////////////////////////////////////////////////////////////////////////////////////////////////////////////

	void OnFriendInfoSuccess()
	{
		// FaceBook 친구정보와 서버 친구정보가 다르면 서버에 다시 요청한다.
		if(HFBookMng.I.nInstalledFriendUserCnt > Mng.I.MeUserInfo.UserTable.FriendList.Count)
		{
			// When Facebook reports more installed friends than the server list holds (for example
			// 5 against 3), friends are added first. OnFriendAddALLSuccess then sends the shop
			// skin request, so both paths meet there.
			HEtcMng.I.FriendRequest.SendFriendAddAll();
		}
		else
		{
			HEtcMng.I.InfoRequest.SendShopCharacterSkin();
		}
	}

	void OnFriendInfoFail()
	{
		HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0.0f, 0.0f, -5.0f), 26,27 , false, E_H_POPUPWINDOWTYPE.E_OK);
		HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnFriendInfoFail() [HGServerLoginBtn.cs]");
	}

	void OnFriendInfoError()
	{
		HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", new Vector3(0.0f, 0.0f, -5.0f), 1, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
	}

	//// FriendaddALL ////////////////////////////////////////////////////////////////////////////////////////////////////////////////

	void OnFriendAddALLSuccess()
	{
		HEtcMng.I.InfoRequest.SendShopCharacterSkin();
	}

	void OnFriendAddAllFail()
	{
		HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0.0f, 0.0f, -5.0f), 26, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
		HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnFriendAddAllFail() [HGServerLoginBtn.cs]");
	}

	void OnFriendAddAllError()
	{
		HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", new Vector3(0.0f, 0.0f, -5.0f), 1, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
	}

	//// getshop_character_skin ////////////////////////////////////////////////////////////////////////////////////////////////////////////////

	void OnShopCharacterSkinSuccess()
	{
		HEtcMng.I.InfoRequest.SendShopCharacterLevel();
	}

	void OnShopCharacterSkinFail()
	{
		HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0.0f, 0.0f, -5.0f), 26, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
		HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnShopCharacterSkinFail() [HGServerLoginBtn.cs]");
	}

	void OnShopCharacterSkinError()
	{
		HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", new Vector3(0.0f, 0.0f, -5.0f), 1, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
	}

	//// getshop_Character_level ////////////////////////////////////////////////////////////////////////////////////////////////////////////////

	void OnShopCharacterLevelSuccess()
	{
		HEtcMng.I.InfoRequest.SendShopAcc();
	}

	void OnShopCharacterLevelFail()
	{
		HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0.0f, 0.0f, -5.0f), 26, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
		HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnShopCharacterLevelFail() [HGServerLoginBtn.cs]");
	}

	void OnShopCharacterLevelError()
	{
		HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", new Vector3(0.0f, 0.0f, -5.0f), 1, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
	}

	//// getshop_acc ////////////////////////////////////////////////////////////////////////////////////////////////////////////////

	void OnShopAccSuccess()
	{
		HEtcMng.I.UserRequest.SendSlotAcc(Mng.I.MeUserInfo.UserTable.user.ToString());
	}

	void OnShopAccFail()
	{
		HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0.0f, 0.0f, -5.0f), 26, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
		HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnShopAccFail() [HGServerLoginBtn.cs]");
	}

	void OnShopAccError()
	{
		HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", new Vector3(0.0f, 0.0f, -5.0f), 1, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
	}

	//// getslot_acc ////////////////////////////////////////////////////////////////////////////////////////////////////////////////

	void OnSlotAccSuccess()
	{
		// Character data is set from the loaded tables before slot skills are requested.
		Mng.I.SetCharDBInfo();
		HEtcMng.I.UserRequest.SendSlotSkill(Mng.I.MeUserInfo.UserTable.user.ToString());
	}

	void OnSlotAccFail()
	{
		HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0.0f, 0.0f, -5.0f), 26, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
		HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnSlotAccFail() [HGServerLoginBtn.cs]");
	}

	void OnSlotAccError()
	{
		HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", new Vector3(0.0f, 0.0f, -5.0f), 1, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
	}

	//// getslot_skill ////////////////////////////////////////////////////////////////////////////////////////////////////////////////

	void OnSlotSkillSuccess()
	{
		// This is the last step of the chain; the lobby loads only after every earlier request has
		// succeeded.
		HEtcMng.I.LoadLevelAsync("3_Lobby");
	}

	void OnSlotSkillFail()
	{
		HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0.0f, 0.0f, -5.0f), 26, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
		HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnSlotSkillFail() [CompletBtnIn4.cs]");

	}

	void OnSlotSkillError()
	{
		HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", new Vector3(0.0f, 0.0f, -5.0f), 1, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
	}

	void GameServerBtnEnable()
	{
		UIBtnSprite.enabled = true;
		Collider.enabled = true;
		// Enable and Disable mirror each other: the sprite and collider show the button, and the
		// loading animation shows the wait.
		LoadingAniGame.SetActiveRecursively(false);
	}

	void GameServerColliderDisable()
	{
		Collider.enabled = false;
	}

	void GameServerBtnDisable()
	{
		UIBtnSprite.enabled = false;
		Collider.enabled = false;
		LoadingAniGame.SetActiveRecursively(true);
	}
}
