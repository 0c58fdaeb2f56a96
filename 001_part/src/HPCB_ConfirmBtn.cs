using UnityEngine;

/// <summary>
/// Confirm button of the charge purchase popup; HPC_Btns sets what it buys. Coin and ticket packs
/// are bought with gems through the shop request; gem packs are paid with money through the
/// platform's store.
/// </summary>
public class HPCB_ConfirmBtn : MonoBehaviour
{
	public string sType;		// the charge button clicked: "HPC_CoinBtn", "HPC_GemBtn" or "HPC_TicketBtn"
	public string sClickPrice;	// gem price, or money price for gems
	public int nBuyCnt;			// pack size

	void OnClick()
	{
		switch (sType)
		{
		case "HPC_CoinBtn":
			HEtcMng.I.ShopRequest.SendShopCoinBuy(Mng.I.MeUserInfo.UserTable.user.ToString(), nBuyCnt);
			break;
		case "HPC_TicketBtn":
			HEtcMng.I.ShopRequest.SendShopTicketBuy(Mng.I.MeUserInfo.UserTable.user.ToString(), nBuyCnt);
			break;
		case "HPC_GemBtn":
			// No store is built into this game (no billing code is compiled), so the payment is
			// not made: "Payment is failed", and no gem purchase is sent.
			HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0, 0, -5), 66, -1, false, E_H_POPUPWINDOWTYPE.E_OK);
			break;
		}
		HPrefabMng.I.DestroyPrefab("HPCB_ChargeBuyPopup(Clone)");
	}
}
