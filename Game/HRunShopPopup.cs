/*
 * Closes the ranking and community popups, then asks the server for the shop's coin, gem and
 * ticket data. The response callbacks either open the charge popup with its coin tab or show an
 * error message. OnClick clears friend entries and popup clones through the two buttons cached in
 * Start, frees memory, sets a flag and sends the request. Each callback acts only while that flag
 * is set and clears it first, so one request is handled by at most one callback.
 */
using UnityEngine;
using JsonFx.Json;



public class HRunShopPopup : MonoBehaviour {

    public GameObject HPC_TabCoinGam;
    private bool bCallBackFalg;
	
	private HMM_RankBtn RankBtn;
	private HMM_BotCommunityBtn ComBtn;

    void Start()
    {
		RankBtn = GameObject.Find("HMM_RankBtn").GetComponent<HMM_RankBtn>();
		ComBtn = GameObject.Find("HMM_BotCommunityBtn").GetComponent<HMM_BotCommunityBtn>();
    }

    void Update()
    {
    }

    void OnClick()
    {	
		
		if (RankBtn != null){
			// Each sorted friend's prefab clone is destroyed before DestroySortFriend clears the
			// list itself.
			foreach(HFriendSort go in RankBtn.SortFriend){
				HPrefabMng.I.DestroyPrefab(go.CreatePrefapName + "(Clone)");		
			}
			RankBtn.DestroySortFriend();
					
			HPrefabMng.I.DestroyPrefab("HB_CharinfoPopup(Clone)");
		    HPrefabMng.I.DestroyPrefab("HRP_RankInfoPopup(Clone)");			
		    HPrefabMng.I.DestroyPrefab("HRP_RankingScrollView(Clone)");
			HPrefabMng.I.DestroyPrefab("FPI_CharinfoPopup(Clone)");
		}
		
		switch(HEtcMng.I.eCommunityPopup)
		{
			case E_H_COMMUNITYPOPUP.E_FRIENDINFO:   ComBtn.DestroyFriendBtns();      break;
			case E_H_COMMUNITYPOPUP.E_FACEBOOKFRINDINFO:   ComBtn.DestoryFaceFriendBtns();      break;
		}
		
		HPrefabMng.I.DestroyPrefab("HFP_CommunityPopup(Clone)");

        System.GC.Collect();
        Resources.UnloadUnusedAssets();
				
		bCallBackFalg = true;
        HEtcMng.I.InfoRequest.SendShopCoinGemTicket();
    }

    private void OnShopCoinGemTicketSuccess()
    {
        if (bCallBackFalg)
        {
            bCallBackFalg = false;
            // Removes the popup this button sits in before building the charge popup; the popup is
            // found by the name of the transform three levels up.
            HPrefabMng.I.DestroyPrefab(transform.parent.parent.parent.name);

            HPrefabMng.I.CreatePrefab("PopupOffset_II", E_H_RESOURCELOAD.E_CURRENTSCENE, "HPC_ChargePopup", -1f, string.Empty, string.Empty);
            HPC_TabCoinGam = HPrefabMng.I.CreatePrefab("PopupOffset_II", E_H_RESOURCELOAD.E_CURRENTSCENE, "HPC_TabCoin", -1f, string.Empty, string.Empty);

            HEtcMng.I.SetCoinInfo(HPC_TabCoinGam);
        }
    }

    private void OnShopCoinGemTicketFail()
    {
        if (bCallBackFalg)
        {
            bCallBackFalg = false;

            HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0, 0, -5), 26, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
            HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnShopCoinGemTicketFail() [HRunShopPopup.cs]");
        }
    }

    private void OnShopCoinGemTicketError()
    {
        if (bCallBackFalg)
        {
            bCallBackFalg = false;
            HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", new Vector3(0, 0, -5), 1, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
        }
    }
}
