/*
 * Backs the use button inside an item popup and works like the release button. The click
 * classifies the popup item and sends a skill mount, accessory mount or item use request for its
 * slot, setting bCheckFlag. Each request kind has its own group of outcome handlers, all gated on
 * that flag, so only a button that has sent a request reacts. Success refreshes the current
 * scene's panels, sends the user info update message and destroys the popup root. Failure and
 * error clear the flag and open a message popup, and failures also send a log line.
 */
using UnityEngine;

public class HMPII_ItemUsingBtn : MonoBehaviour
{
    /// <summary>
    /// Raised after any request is sent and lowered by the matching success, failure or error
    /// handler.
    /// </summary>
    bool bCheckFlag = false;
    HMPII_MyRoomItemPopup ItemPopupSc;
    // Use this for initialization

    void Start()
    {
        ItemPopupSc = transform.parent.parent.GetComponent<HMPII_MyRoomItemPopup>();
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnClick()
    {
        switch (HEtcMng.I.GetItemSkillAcc(ItemPopupSc.Data.num))
        {
            case E_H_ITEM_SKILL_ACC_KIND.E_SKILL:
                // The slot from the popup data, not the item number, identifies what to mount; the
                // number only chooses the request kind.
                HEtcMng.I.ShopRequest.SendShopSkillMount(Mng.I.MeUserInfo.UserTable.user.ToString(), ItemPopupSc.Data.slot);
                bCheckFlag = true;
                break;
            case E_H_ITEM_SKILL_ACC_KIND.E_ITEM:
                // Only item numbers of 2000 or more are sent as a use request; for example num
                // 1500 sends nothing and leaves the flag as it was.
                if (ItemPopupSc.Data.num >= 2000)
                {
                    HEtcMng.I.ShopRequest.SendShopItemUse(Mng.I.MeUserInfo.UserTable.user.ToString(), ItemPopupSc.Data.slot);
                    bCheckFlag = true;
                }
                break;
            case E_H_ITEM_SKILL_ACC_KIND.E_ACC:
                HEtcMng.I.ShopRequest.SendShopAccMount(Mng.I.MeUserInfo.UserTable.user.ToString(), ItemPopupSc.Data.slot);
                bCheckFlag = true;
                break;
        }
    }
    void OnSkillMountSuccess()
    {
        if (bCheckFlag)
        {
            UpdateSlots();
            HPrefabMng.I.DestroyPrefab(transform.parent.parent.name);
            bCheckFlag = false;
        }
    }

    /// <summary>
    /// Slot full keeps the flag set and the popup open, only showing message 55.
    /// </summary>
    void OnSkillMountSlotFull()
    {
        if (bCheckFlag)
        {
            HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", Vector3.zero + new Vector3(0, 0, -1), 55, -1, false, E_H_POPUPWINDOWTYPE.E_OK);
        }
    }
    void OnSkillMountFail()
    {
        if (bCheckFlag)
        {
            bCheckFlag = false;

            // 26 : 작업 실패 27 : 다시 시도해 주세요.
            HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", Vector3.zero + new Vector3(0, 0, -5), (int)EMsgIdx.TaskFail, (int)EMsgIdx.TryAgain, false, E_H_POPUPWINDOWTYPE.E_OK);

            HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(),
                "OnSkillMountFail() [HMPII_ItemUsingBtn.cs]");
        }
    }
    void OnSkillMountError()
    {
        if (bCheckFlag)
        {
            bCheckFlag = false;

            // 1 : 서버가 원할하지 않습니다~~.
            HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", Vector3.zero + new Vector3(0, 0, -5), 1, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
        }
    }

    /// <summary>
    /// Item use success takes the same refresh-and-close path as mount success.
    /// </summary>
    void OnItemUseSuccess()
    {
        if (bCheckFlag)
        {
            UpdateSlots();
            HPrefabMng.I.DestroyPrefab(transform.parent.parent.name);
            bCheckFlag = false;
        }
    }
    void OnItemUseFail()
    {
        if (bCheckFlag)
        {
            bCheckFlag = false;
            // 26 : 작업 실패 27 : 다시 시도해 주세요.
            HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", Vector3.zero + new Vector3(0, 0, -5), (int)EMsgIdx.TaskFail, (int)EMsgIdx.TryAgain, false, E_H_POPUPWINDOWTYPE.E_OK);

            HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(),
                "OnItemUseFail() [HMPII_ItemUsingBtn.cs]");
        }
    }
    void OnItemUseError()
    {
        if (bCheckFlag)
        {
            bCheckFlag = false;

            // 1 : 서버가 원할하지 않습니다~~.
            HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", Vector3.zero + new Vector3(0, 0, -5), 1, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
        }
    }

    void OnAccMountSuccess()
    {
        if (bCheckFlag)
        {
            UpdateSlots();
            HPrefabMng.I.DestroyPrefab(transform.parent.parent.name);
            bCheckFlag = false;
        }
    }
    void OnAccMountFail()
    {
        if (bCheckFlag)
        {
            bCheckFlag = false;

            // 26 : 작업 실패 27 : 다시 시도해 주세요.
            HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", Vector3.zero + new Vector3(0, 0, -5), (int)EMsgIdx.TaskFail, (int)EMsgIdx.TryAgain, false, E_H_POPUPWINDOWTYPE.E_OK);

            HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(),
                "OnAccMountFail() [HMPII_ItemUsingBtn.cs]");
        }
    }
    void OnAccMountError()
    {
        if (bCheckFlag)
        {
            bCheckFlag = false;

            // 1 : 서버가 원할하지 않습니다~~.
            HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", Vector3.zero + new Vector3(0, 0, -5), 1, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
        }
    }
    /// <summary>
    /// Uses the same scene dispatch as the release button, but afterwards sends the user info
    /// update message for every scene, including HBattleReady1Scene and unmatched names.
    /// </summary>
    void UpdateSlots()
    {
        switch (HMainMenuSceneMng.I.GetCurrentScene().GetClassName())
        {
            case "HMyRoomEquipScene":
                HMyRoomEquipScene MyRoomEquipScene = HMainMenuSceneMng.I.GetCurrentScene() as HMyRoomEquipScene;
                MyRoomEquipScene.UpdateAccSkillInfo();
                MyRoomEquipScene.UpdateInvenInfo();
                break;
            case "HMyRoomShopScene":
                HMyRoomShopScene MyRoomShopScene = HMainMenuSceneMng.I.GetCurrentScene() as HMyRoomShopScene;
                MyRoomShopScene.UpdateInvenInfo();
                MyRoomShopScene.UpdateAccSkillInfo();
                break;
            case "HBattleReady1Scene":
                break;
        }
        HEtcMng.I.SendResponseMessage("OnUpdateUserInfoMessage");
    }
}
