/*
 * Top-menu button that requests shop enchant data and then the full slot and inventory list, and
 * only switches to the my-room shop scene after both succeed. The bClick flag ties the two
 * requests together: OnClick sets it, each response handler acts only while it is set, and every
 * final outcome clears it. A failure shows an HCommon_Exit3Btn popup and logs the handler name for
 * the current user. An error shows the HGotoFirstScene popup.
 */
using UnityEngine;
using GameCommon;

public class HMM_TopShopBtn : MonoBehaviour {

	/// <summary>
	/// True from a click until the chain ends in a scene change, failure or error; a response
	/// arriving while it is false does nothing.
	/// </summary>
	bool	bClick;

	// Use this for initialization
	//===============================================
	void Start () {

	}

	// Update is called once per frame
	//===============================================
	void Update () {

	}

	// OnClick()
	//===============================================
	void OnClick()
	{
		HEtcMng.I.InfoRequest.SendShopItemEnchant();
		bClick	=	true;
	}

	// OnShopItemEnchantSuccess()
	//===============================================
	void OnShopItemEnchantSuccess()
	{
		if(bClick == true)
		{
			// Second step of the chain: the flag stays set so the slot-inventory response handlers
			// below still act.
			HEtcMng.I.UserRequest.SendSlotInvenAll(Mng.I.MeUserInfo.UserTable.user.ToString());
		}
	}
	
	// OnShopItemEnchantFail()
	//===============================================
	void OnShopItemEnchantFail()
	{
		if(bClick == true)
		{
			bClick	=	false;
			HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0,0,-5), 26, 27,false,E_H_POPUPWINDOWTYPE.E_OK);
			// The log entry carries the user id and the name of this handler.
			HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnShopItemEnchantFail() [HMM_TopShopBtns.cs]");
		}	
	}

	// OnShopItemEnchantError()
	//===============================================
	void OnShopItemEnchantError()
	{
		if(bClick == true)
		{
			bClick	=	false;
			HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", new Vector3(0,0,-5), 1, 27,false,E_H_POPUPWINDOWTYPE.E_OK);
		}
	}
	
	// OnSlotInvenAllSuccess()
	//===============================================
	void OnSlotInvenAllSuccess()
	{
		if(bClick == true)
		{
			// Reached only after both requests succeeded; the chain ends here.
			HMainMenuSceneMng.I.ChangeScene(E_H_3_LOBBYSCENE.E_HMYROOMSHOPSCENE, true);
			bClick	=	false;
		}
	}
	
	// OnSlotInvenAllFail()
	//===============================================
	void OnSlotInvenAllFail()
	{
		if(bClick == true)
		{
			bClick	=	false;
			HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0,0,-5), 26, 27,false,E_H_POPUPWINDOWTYPE.E_OK);
			HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnSlotInvenAllFail() [HMM_TopShopBtns.cs]");
		}
	}
	
	// OnSlotInvenAllError()
	//===============================================
	void OnSlotInvenAllError()
	{
		if(bClick == true)
		{
			bClick	=	false;
			HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", new Vector3(0,0,-5), 1, 27,false,E_H_POPUPWINDOWTYPE.E_OK);
		}
	}
}
