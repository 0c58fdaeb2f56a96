/*
 * Buys the skin numbered nCharNum from the skin purchase popup. OnClick reads the price from the
 * popup's price label and either closes the popup with a message when gems are short, or sends a
 * skin buy request. OnSkinBuySuccess closes the popup, marks the skin slot as owned, updates the
 * selection and in-use labels, and requests that the skin be equipped.
 */
using UnityEngine;

public class HCS_SelSkinPurchaseBtn : MonoBehaviour
{
    public int nCharNum;
    public HCS_SkinBtn SkinBtnCs;

	void Start ()
    {
        // If no HCS_SkinBtn object is found, SkinBtnCs keeps its inspector value.
        GameObject SkinBtnGam = GameObject.Find("HCS_SkinBtn");
        if (SkinBtnGam)
        {
            SkinBtnCs = SkinBtnGam.GetComponent<HCS_SkinBtn>();
        }
        else
        {
            return;
        }
	}
    void Update ()
    {
	}
 
    void OnClick()
    {
        // int.Parse throws if the label holds anything but a plain integer, such as "1,000".
        int nPay = int.Parse(transform.parent.parent.GetComponent<HCS_CharSelSkinBuyPopup>().HCS_PriceLabel.text);
        if (Mng.I.MeUserInfo.UserTable.gem < nPay)
        {
            HPrefabMng.I.DestroyPrefab("Popup_HCS_Spirte" + nCharNum + "(Clone)");
            HPrefabMng.I.DestroyPrefab("HCS_CharSelSkinBuyPopup(Clone)");
            HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0, 0, -1.0f), 15, -1, false, E_H_POPUPWINDOWTYPE.E_OK);
            return;
        }

        HEtcMng.I.ShopRequest.SendShopSkinBuy( Mng.I.MeUserInfo.UserTable.user.ToString(), nCharNum.ToString());
    }

    #region 스킨 구매
    void OnSkinBuySuccess()
    {
        HPrefabMng.I.DestroyPrefab("Popup_HCS_Spirte" + nCharNum + "(Clone)");
        HPrefabMng.I.DestroyPrefab("HCS_CharSelSkinBuyPopup(Clone)");

        // The slot dictionary is keyed by the skin number as a string; hiding the gem icon and
        // price marks the skin as owned.
        SkinBtnCs.SkinSlotBtnList[nCharNum.ToString()].ChSkinSlotGemSprite.enabled = false;
        SkinBtnCs.SkinSlotBtnList[nCharNum.ToString()].ChSkinSlotPirceLabel.enabled = false;

        // 선택버튼 업데이트
        SkinBtnCs.UpdateSelectSprite(nCharNum.ToString());          
        SkinBtnCs.UpdateUsingLabel();

        // 기본 스킨 사용
        HEtcMng.I.ShopRequest.SendBasicSkinChange( Mng.I.MeUserInfo.UserTable.user.ToString(), nCharNum.ToString());          
        HEtcMng.I.SendResponseMessage("OnUpdateUserInfoMessage");
    }

    void OnSkinBuyFail()
    {
        HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0, 0, -5.0f), 26, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
        HEtcMng.I.AuthenticationRequest.SendLogFail( Mng.I.MeUserInfo.UserTable.user.ToString(), "OnSkinBuyFail() [HCS_SelSkinPurchaseBtn.cs]");
    }

    void OnSkinBuyError()
    {
        HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", new Vector3(0, 0, -5.0f), 1, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
    }
    #endregion 스킨 구매
}
