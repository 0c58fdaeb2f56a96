/*
 * Buys the set shown in the set popup two levels up, following the same flow as the single
 * purchase button but with set requests. The click disables the collider, stores the current shop
 * scene for the handlers and picks a skill set or item set request by the popup data's number.
 * Success destroys the popup, refreshes the stored scene, sends the user info update message and
 * opens message 43. The other outcomes open message popups, and failure also sends a log line.
 */
using UnityEngine;

public class HMPISP_SetItemPurchaseBtn : MonoBehaviour
{
    public HMyRoomShopScene Scene;
    HMPISP_MyRoomShopSetitemPopup PopupCs;

    void Start()
    {
        // The popup's Data is filled by HMPISP_SetPurchaseBtn when it spawns this popup, and
        // OnClick reads its number.
        PopupCs = transform.parent.parent.GetComponent<HMPISP_MyRoomShopSetitemPopup>();
    }

    void Update()
    {

    }

    void OnClick()
    {
        collider.enabled = false;
        // Stored here because every outcome handler calls into this scene.
        Scene = HMainMenuSceneMng.I.GetCurrentScene() as HMyRoomShopScene;

        // Uses Data.num rather than a separate selection field; 9000 and above buy a skill set, so
        // 9000 is a skill set and 8999 an item set.
        if (PopupCs.Data.num >= 9000)
            HEtcMng.I.ShopRequest.SendShopSkillSetBuy(Mng.I.MeUserInfo.UserTable.user.ToString(),
                PopupCs.Data.num);
        else
            HEtcMng.I.ShopRequest.SendShopItemSetBuy(Mng.I.MeUserInfo.UserTable.user.ToString(),
                PopupCs.Data.num);
    }

    void OnSkillSetBuySuccess()
    {
        HPrefabMng.I.DestroyPrefab(transform.parent.parent.name);
        Scene.UpdateInvenInfo();
        Scene.UpdateAccSkillInfo();

        HEtcMng.I.SendResponseMessage("OnUpdateUserInfoMessage");

        HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", Vector3.zero + new Vector3(0, 0, -1), 43, -1, false, E_H_POPUPWINDOWTYPE.E_OK);
    }

    void OnSkillSetBuyFail()
    {
        HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", Vector3.zero + new Vector3(0, 0, -5), (int)EMsgIdx.TaskFail, (int)EMsgIdx.TryAgain, false, E_H_POPUPWINDOWTYPE.E_OK);

        HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(),
                "OnSkillSetBuyFail() [HMPISP_SetItemPurchaseBtn.cs]");

    }
    void OnSkillSetBuyNoCash()
    {
        HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", Vector3.zero + new Vector3(0, 0, -1), 42, -1, false, E_H_POPUPWINDOWTYPE.E_OK);
    }
    void OnSkillSetBuyInvenFull()
    {
        HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", Vector3.zero + new Vector3(0, 0, -1), 19, -1, false, E_H_POPUPWINDOWTYPE.E_OK);
    }
    void OnSkillSetBuyError()
    {
        // 1 : 서버가 원할하지 않습니다~~.
        HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", Vector3.zero + new Vector3(0, 0, -5), 1, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
    }

    /// <summary>
    /// Item sets refresh only the inventory; skill sets also refresh accessory and skill info.
    /// </summary>
    void OnItemSetBuySuccess()
    {
        HPrefabMng.I.DestroyPrefab(transform.parent.parent.name);

        Scene.UpdateInvenInfo();
        HEtcMng.I.SendResponseMessage("OnUpdateUserInfoMessage");

        HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", Vector3.zero + new Vector3(0, 0, -1), 43, -1, false, E_H_POPUPWINDOWTYPE.E_OK);
    }
    void OnItemSetBuyFail()
    {
        HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", Vector3.zero + new Vector3(0, 0, -5), (int)EMsgIdx.TaskFail, (int)EMsgIdx.TryAgain, false, E_H_POPUPWINDOWTYPE.E_OK);
        HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(),
                "OnItemSetBuyFail() [HMPISP_SetItemPurchaseBtn.cs]");
    }
    void OnItemSetBuyNoCash()
    {
        HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", Vector3.zero + new Vector3(0, 0, -1), 42, -1, false, E_H_POPUPWINDOWTYPE.E_OK);
    }
    void OnItemSetBuyInvenFull()
    {
        HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", Vector3.zero + new Vector3(0, 0, -1), 19, -1, false, E_H_POPUPWINDOWTYPE.E_OK);
    }
    void OnItemSetBuyError()
    {
        // 1 : 서버가 원할하지 않습니다~~.
        HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", Vector3.zero + new Vector3(0, 0, -5), 1, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
    }


}
