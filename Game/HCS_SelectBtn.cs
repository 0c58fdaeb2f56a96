using UnityEngine;
using GameCommon;
using JsonFx.Json;

public class HCS_SelectBtn : MonoBehaviour {
	/******************************************* Ï∫êÎ¶≠ÌÑ∞ ÏÑ†ÌÉù Ïî¨ **********************************************************/
	//Ïî¨ Í∞ÄÏ†∏Ïò§Í∏∞
	HCharSelScene Scene = null;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {	
	}
	
	/// <summary>
	/// Sends the selected character to the server; the result comes back through one of the three
	/// handlers below.
	/// </summary>
	void OnClick()
	{
		if(Scene == null)
		{
			// The scene is looked up lazily and cached; the cast yields null when the current
			// scene is not the character-select scene.
			Scene = HMainMenuSceneMng.I.GetCurrentScene() as HCharSelScene;
		}
		
		// The server takes the character number as a short; Convert.ToInt16 throws
		// OverflowException outside -32768..32767.
		short nChaNum = System.Convert.ToInt16(Scene.nSelectCharNum);
		
		//ÏÑ†ÌÉùÌïú ÌÅ¥ÎûòÏä§ ÏÑúÎ≤ÑÏóê Ï†ÑÏÜ°ÌïòÍ∏∞
		HEtcMng.I.ShopRequest.SendBasicCharacterChange(Mng.I.MeUserInfo.UserTable.user.ToString(), nChaNum);
	}
	
	//ÏÑúÎ≤Ñ Ïù¥Î≤§Ìä∏ Ï≤òÎ¶¨Ìï®Ïàò
	void OnBasicCharacterChangeSuccess()
	{
		HEtcMng.I.SendResponseMessage("OnUpdateCharSpriteMessage");
		HEtcMng.I.SendResponseMessage("OnUpdateUserInfoMessage");
		
		//Ïûò Î™®Î•¥Í≤åÏßÄÎßå ÏµúÏÜå ÌïòÎÇòÎäî Ï∂îÍ∞ÄÌï¥Ï§ò ÏïàÍ∑∏Îü¨Î©¥ Î≠îÍ∞Ä Íº¨ÏûÑ...
		if(Scene == null)
		{
			Scene = HMainMenuSceneMng.I.GetCurrentScene() as HCharSelScene;
		}		
		
		//Ïù¥Ï†Ñ Ïî¨ÏúºÎ°ú Î≥µÍ∑Ä
		HMainMenuSceneMng.I.PrevChangeScene();

		// The local character number is only updated after the server confirms, so a failed
		// request leaves the old choice in place.
		Mng.I.MeUserInfo.nCharNum = System.Convert.ToInt16(Scene.nSelectCharNum);
		Mng.I.SetCharDBInfo();
	
	}
	
	//Ïã§Ìå®(ÏÅ¨Î¶¨Ìã∞Ïª¨) -> Ï¤ÜÎ£®Ïù∏
	void OnBasicCharacterChangeFail()
	{
		// Critical failure: shows an OK popup and reports the failing handler to the server log.
		HPrefabMng.I.CreateMessagePopupPrefab(
										"HCommon_Exit3Btn",
										new Vector3(0,0,-5),
										26,
										27, 
										false, 
										E_H_POPUPWINDOWTYPE.E_OK);
		HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnBasicCharacterChangeFail() [HCS_SelectBtn.cs]");								
	}
		
	//Ïã§Ìå® -> Ï™ΩÏßÄ
	void OnBasicCharacterChangeError()
	{		
		// Error path: the popup returns the player to the first scene.
		HPrefabMng.I.CreateMessagePopupPrefab(
										"HGotoFirstScene",
										new Vector3(0,0,-5),
										1,
										27, 
										false, 
										E_H_POPUPWINDOWTYPE.E_OK);
	}
}
