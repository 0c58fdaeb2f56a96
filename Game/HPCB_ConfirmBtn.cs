using UnityEngine;
using OnePF;

/// <summary>
/// Confirm button of the charge purchase popup; HPC_Btns sets what it buys. Coin and ticket packs
/// are bought with gems through the shop request, and the popup waits for the reply; gem packs are
/// paid with money through the platform's store.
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
			return;
		case "HPC_TicketBtn":
			HEtcMng.I.ShopRequest.SendShopTicketBuy(Mng.I.MeUserInfo.UserTable.user.ToString(), nBuyCnt);
			return;
		case "HPC_GemBtn":
			// The store answers by its events: a paid pack is sent with the purchase data, else "Payment is failed".
			OpenIABEventManager.purchaseSucceededEvent += OnPurchaseSucceeded;
			OpenIABEventManager.purchaseFailedEvent += OnPurchaseFailed;
			OpenIAB.purchaseProduct(nBuyCnt.ToString());
			return;
		}
		HPrefabMng.I.DestroyPrefab("HPCB_ChargeBuyPopup(Clone)");
	}

	void OnPurchaseSucceeded(Purchase purchase)
	{
		StopListening();
		HEtcMng.I.ShopRequest.SendShopGemBuy(Mng.I.MeUserInfo.UserTable.user.ToString(), int.Parse(purchase.Sku), purchase.Signature, purchase.OriginalJson);
	}

	void OnPurchaseFailed(string error)
	{
		StopListening();
		Close(66, -1);
	}

	void StopListening()
	{
		OpenIABEventManager.purchaseSucceededEvent -= OnPurchaseSucceeded;
		OpenIABEventManager.purchaseFailedEvent -= OnPurchaseFailed;
	}

	// Coins and gems changed: the header labels follow.
	void OnCoinBuySuccess()
	{
		Close(43, -1);
		HEtcMng.I.SendResponseMessage("OnUpdateUserInfoMessage");
	}

	void OnGemBuySuccess()
	{
		OnCoinBuySuccess();
	}

	// Tickets and gems changed: the ticket timer, the ticket icons and the header labels follow.
	void OnTicketBuySuccess()
	{
		Close(43, -1);
		HEtcMng.I.CalcTicketUpdate();
		HEtcMng.I.SendResponseMessage("OnSetTicketMessage");
		HEtcMng.I.SendResponseMessage("OnUpdateUserInfoMessage");
	}

	void OnCoinBuyNoCash()
	{
		Close(15, -1);
	}

	void OnTicketBuyNoCash()
	{
		Close(15, -1);
	}

	void OnCoinBuyFail()
	{
		Close(26, 27);
		HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnCoinBuyFail() [HPCB_ConfirmBtn.cs]");
	}

	void OnTicketBuyFail()
	{
		Close(26, 27);
		HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnTicketBuyFail() [HPCB_ConfirmBtn.cs]");
	}

	void OnGemBuyFail()
	{
		Close(26, 27);
		HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnGemBuyFail() [HPCB_ConfirmBtn.cs]");
	}

	void OnCoinBuyError()
	{
		HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", new Vector3(0, 0, -5), 1, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
	}

	void OnGemBuyError()
	{
		OnCoinBuyError();
	}

	void OnTicketBuyError()
	{
		HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", new Vector3(0, 0, -5), 1, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
	}

	// Closes the purchase popup and shows the message of the reply.
	void Close(int nLine1, int nLine2)
	{
		HPrefabMng.I.DestroyPrefab("HPCB_ChargeBuyPopup(Clone)");
		HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0, 0, -5), nLine1, nLine2, false, E_H_POPUPWINDOWTYPE.E_OK);
	}
}
