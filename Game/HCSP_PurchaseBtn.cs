/*
 * Buys the character currently selected in the character select scene. OnClick compares the
 * store's gem price with the user's gems; if short, it resets the selection to the owned
 * character, restores the button group, closes the popup and shows a message. Otherwise it sends
 * the buy request, and OnCharacterBuySuccess closes the popup, refreshes the scene and broadcasts
 * a user info update.
 */
using System;
using UnityEngine;

public class HCSP_PurchaseBtn : MonoBehaviour
{
    HCharSelScene Scene;
    Int16 nCharNum;

	void Start ()
    {	
	}

    void Update ()
    {
	}

    void OnClick()
    {
        // Scene is cached only here, so the response handlers depend on OnClick having run first.
        if (Scene == null)
        {
            Scene = HMainMenuSceneMng.I.GetCurrentScene() as HCharSelScene;
        }

        // Convert.ToInt16 throws if the selected number is outside the short range.
        nCharNum = Convert.ToInt16(Scene.nSelectCharNum);
        
        int nPrice = Mng.I.StoreData.CharacterData[nCharNum].gemPrice;
        if (Mng.I.MeUserInfo.UserTable.gem < nPrice)
        {
            Scene.nSelectCharNum = Mng.I.MeUserInfo.nCharNum;
            Scene.CreateIllustChar(Mng.I.MeUserInfo.nCharNum);
            Scene.MoveSelectSprite(Mng.I.MeUserInfo.nCharNum + "");
            Scene.CharSelScenecs.SetSelectCharInfo(Mng.I.MeUserInfo.nCharNum);
            // Purchase is turned off while select and skin are turned on again, matching the owned
            // character now shown.
            Scene.Purchase_Select_BtnGroup.PurchaseBtnActivite(false);
            Scene.Purchase_Select_BtnGroup.SelectBtnActivite(true);
            Scene.Purchase_Select_BtnGroup.SkinBtnActivite(true);
            Transform DestroyChild = Scene.CharPurchasePopup.SpriteOffset.transform.GetChild(0);
            HPrefabMng.I.DestroyPrefab(DestroyChild.name);
            HPrefabMng.I.DestroyPrefab("HCSP_CharPurchasePopup(Clone)");

            HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0, 0, -1.0f), 15, -1, false, E_H_POPUPWINDOWTYPE.E_OK);
            return;
        }

        // The result arrives through the OnCharacterBuy handlers below.
        HEtcMng.I.ShopRequest.SendShopCharacterBuy(Mng.I.MeUserInfo.UserTable.user.ToString(), nCharNum);
    }

    #region 캐릭터 구매
    void OnCharacterBuySuccess()
    {
        Transform DestroyChild = Scene.CharPurchasePopup.SpriteOffset.transform.GetChild(0);
        HPrefabMng.I.DestroyPrefab(DestroyChild.name);
        HPrefabMng.I.DestroyPrefab("HCSP_CharPurchasePopup(Clone)");


        Scene.UpdateCharBuyInfo();
        HEtcMng.I.SendResponseMessage("OnUpdateUserInfoMessage");

    }

    void OnCharacterBuyNoCash()
    { 
        
    }
    void OnCharacterBuyFail()
    {
        HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0, 0, -5.0f), 26, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
        HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnCharacterBuyFail() [HCSP_PurchaseBtn.cs]");
    }
    #endregion
}
