/*
 * Buys the item shown in the shop item popup two levels up. The click disables the button's
 * collider, stores the current shop scene and sends a skill or item buy request by number. The
 * outcome handlers then use that stored scene, so they expect OnClick to have run first. Success
 * closes the popup, refreshes the scene, sends the user info update message and opens message 43.
 * No cash, full inventory, failure and error each open a message popup.
 */
using UnityEngine;

public class HMPISP_PurchaseBtn : MonoBehaviour
{
    /// <summary>
    /// Overwritten on every click with the current scene cast to HMyRoomShopScene.
    /// </summary>
    public HMyRoomShopScene Scene;
    HMPISP_MyRoomShopitemPopup PopupCs;

    void Start()
    {
        PopupCs = transform.parent.parent.GetComponent<HMPISP_MyRoomShopitemPopup>();
    }

    void Update()
    {

    }

    void OnClick()
    {
        // With the collider off, further clicks on this button are no longer received.
        collider.enabled = false;
        Scene = HMainMenuSceneMng.I.GetCurrentScene() as HMyRoomShopScene;

        // Numbers of 9000 and above are bought as skills, so 9000 sends a skill buy and 8999 an
        // item buy.
        if (PopupCs.nItemSkillNum >= 9000)
            HEtcMng.I.ShopRequest.SendShopSkillBuy(Mng.I.MeUserInfo.UserTable.user.ToString(),
                PopupCs.nItemSkillNum);
        else
            HEtcMng.I.ShopRequest.SendShopItemBuy(Mng.I.MeUserInfo.UserTable.user.ToString(),
                PopupCs.nItemSkillNum);
    }

    void OnSkillBuySuccess()
    {
        HPrefabMng.I.DestroyPrefab(transform.parent.parent.name);
        Scene.UpdateInvenInfo();
        Scene.UpdateAccSkillInfo();

        HEtcMng.I.SendResponseMessage("OnUpdateUserInfoMessage");

        HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", Vector3.zero + new Vector3(0, 0, -1), 43, -1, false, E_H_POPUPWINDOWTYPE.E_OK);
    }

    void OnSkillBuyFail()
    {
        HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", Vector3.zero + new Vector3(0, 0, -5), (int)EMsgIdx.TaskFail, (int)EMsgIdx.TryAgain, false, E_H_POPUPWINDOWTYPE.E_OK);
        HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(),
                "OnSkillBuyFail() [HMPISP_PurchaseBtn.cs]");
    }
    void OnSkillBuyNoCash()
    {
        HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", Vector3.zero + new Vector3(0, 0, -1), 42, -1, false, E_H_POPUPWINDOWTYPE.E_OK);
    }
    void OnSkillBuyInvenFull()
    {
        HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", Vector3.zero + new Vector3(0, 0, -1), 19, -1, false, E_H_POPUPWINDOWTYPE.E_OK);
    }
    void OnSkillBuyError()
    {
        // 1 : 서버가 원할하지 않습니다~~.
        HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", Vector3.zero + new Vector3(0, 0, -5), 1, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
    }
    void OnItemBuySuccess()
    {
        HPrefabMng.I.DestroyPrefab(transform.parent.parent.name);
        // Item purchases refresh only the inventory, while skill purchases also refresh the
        // accessory and skill info.
        Scene.UpdateInvenInfo();

        HEtcMng.I.SendResponseMessage("OnUpdateUserInfoMessage");

        HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", Vector3.zero + new Vector3(0, 0, -1), 43, -1, false, E_H_POPUPWINDOWTYPE.E_OK);

    }
    void OnItemBuyFail()
    {
        HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", Vector3.zero + new Vector3(0, 0, -5), (int)EMsgIdx.TaskFail, (int)EMsgIdx.TryAgain, false, E_H_POPUPWINDOWTYPE.E_OK);
        HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(),
                "OnItemBuyFail() [HMPISP_PurchaseBtn.cs]");
    }
    void OnItemBuyNoCash()
    {
        HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", Vector3.zero + new Vector3(0, 0, -1), 42, -1, false, E_H_POPUPWINDOWTYPE.E_OK);
    }
    void OnItemBuyInvenFull()
    {
        HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", Vector3.zero + new Vector3(0, 0, -1), 19, -1, false, E_H_POPUPWINDOWTYPE.E_OK);
    }
    void OnItemBuyError()
    {
        // 1 : 서버가 원할하지 않습니다~~.
        HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", Vector3.zero + new Vector3(0, 0, -5), 1, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
    }

}
