/*
 * Opens the charge popup with its coin tab and requests coin, gem and ticket shop data. When the
 * success response arrives, the coin tab kept in HPC_TabCoinGam is filled through
 * HEtcMng.I.SetCoinInfo. bCallBackFalg marks a pending request so each response handler acts once
 * per click.
 */
using UnityEngine;
using GameCommon;

public class HMM_TopTicketBtn : MonoBehaviour {

	public GameObject HPC_TabCoinGam;
		
	public bool bCallBackFalg;

	// Use this for initialization
	//===============================================
	void Start () {
	
		// Input.multiTouchEnabled is a global Unity setting, so this affects the whole app, not
		// only this button.
		Input.multiTouchEnabled = false;
		 
	}
	
	// Update is called once per frame
	//===============================================
	void Update () {
	
	}

	// OnClick()
	//===============================================
	void OnClick()
	{
		HPrefabMng.I.CreatePrefab("PopupOffset_II", E_H_RESOURCELOAD.E_CURRENTSCENE, "HPC_ChargePopup", -1);
		
		// Kept so the success handler fills this instance; both popups are created before the
		// request is sent.
		HPC_TabCoinGam = HPrefabMng.I.CreatePrefab("PopupOffset_II", E_H_RESOURCELOAD.E_CURRENTSCENE, "HPC_TabCoin", -1);
		
		bCallBackFalg = true;
		HEtcMng.I.InfoRequest.SendShopCoinGemTicket();
	}

	// OnShopCoinGemTicketSuccess()
	//===============================================
	void OnShopCoinGemTicketSuccess()
	{
		if(bCallBackFalg == true)
		{
			HEtcMng.I.SetCoinInfo(HPC_TabCoinGam);
			bCallBackFalg = false;
		}
	}
	
	// OnShopCoinGemTicketFail()
	//===============================================
	void OnShopCoinGemTicketFail()
	{
		if(bCallBackFalg == true)
		{
			bCallBackFalg = false;
			HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0,0,-5), 26, 27,false,E_H_POPUPWINDOWTYPE.E_OK);
			HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnShopCoinGemTicketFail() [HMM_TopTicketBtn.cs]");
		}
	}
	
	// OnShopCoinGemTicketError()
	//===============================================
	void OnShopCoinGemTicketError()
	{
		if(bCallBackFalg == true)
		{
			bCallBackFalg = false;
			HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", new Vector3(0,0,-5), 1, 27,false,E_H_POPUPWINDOWTYPE.E_OK);
		}
	}	
}
