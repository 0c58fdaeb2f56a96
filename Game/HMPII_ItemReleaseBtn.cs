/*
 * Backs the release button inside an item popup: on click it classifies the popup's item with
 * HEtcMng.GetItemSkillAcc and, for a skill, asks the shop to unmount it from its slot. The outcome
 * handlers act only while bCheckFlag is set, so nothing happens unless this button sent or armed a
 * request first. Success refreshes the equipment or shop scene's panels and destroys the popup
 * root two levels up. Failure or error opens a message popup, and failure also sends a log line.
 */
using UnityEngine;

public class HMPII_ItemReleaseBtn : MonoBehaviour
{
    /// <summary>
    /// Set when a request goes out from OnClick and cleared by success, failure or error; every
    /// outcome handler checks it first.
    /// </summary>
    bool bCheckFlag = false;
    HMPII_MyRoomItemPopup ItemPopupSc;
    // Use this for initialization
    void Start()
    {
        // 부모의 부모로 컴포넌트 가져옴.
        ItemPopupSc = transform.parent.parent.GetComponent<HMPII_MyRoomItemPopup>();

    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnClick()
    {
        // Without popup data there is nothing to classify, so the click is ignored.
        if (ItemPopupSc.Data == null)
            return;

        switch (HEtcMng.I.GetItemSkillAcc(ItemPopupSc.Data.num))
        {
            case E_H_ITEM_SKILL_ACC_KIND.E_SKILL:
                HEtcMng.I.ShopRequest.SendShopSkillUnmount(Mng.I.MeUserInfo.UserTable.user.ToString(), ItemPopupSc.Data.slot);
                bCheckFlag = true;
                break;
            case E_H_ITEM_SKILL_ACC_KIND.E_ITEM:

                break;
            case E_H_ITEM_SKILL_ACC_KIND.E_ACC:
                bCheckFlag = true;
                break;
        }
    }
    void OnSkillUnmountSuccess()
    {
        if (bCheckFlag)
        {
            UpdateSlots();
            // The popup root is the same grandparent found in Start, so destroying it by name also
            // removes this button.
            HPrefabMng.I.DestroyPrefab(transform.parent.parent.name);
            bCheckFlag = false;
        }
    }
    void OnSkillUnmountInvenFull()
    {
        if (bCheckFlag)
        {
            HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", Vector3.zero + new Vector3(0, 0, -1), 19, -1, false, E_H_POPUPWINDOWTYPE.E_OK);
        }
    }
    void OnSkillUnmountFail()
    {
        if (bCheckFlag)
        {
            bCheckFlag = false;
            // 26 : 작업 실패 27 : 다시 시도해 주세요.
            HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", Vector3.zero + new Vector3(0, 0, -5), (int)EMsgIdx.TaskFail, (int)EMsgIdx.TryAgain, false, E_H_POPUPWINDOWTYPE.E_OK);

            HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(),
                "OnSkillUnmountFail() [HMPII_ItemReleaseBtn.cs]");
        }
    }
    void OnSkillUnmountError()
    {
        if (bCheckFlag)
        {
            bCheckFlag = false;

            // 1 : 서버가 원할하지 않습니다~~.
            HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", Vector3.zero + new Vector3(0, 0, -5), 1, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
        }
    }
    void UpdateSlots()
    {
        // Picks the panels to refresh by the current scene's class name, then casts to that type;
        // HBattleReady1Scene and any other name refresh nothing.
        switch (HMainMenuSceneMng.I.GetCurrentScene().GetClassName())
        {
            case "HMyRoomEquipScene":
                HMyRoomEquipScene MyRoomEquipScene = HMainMenuSceneMng.I.GetCurrentScene() as HMyRoomEquipScene;
                MyRoomEquipScene.UpdateAccSkillInfo();
                MyRoomEquipScene.UpdateInvenInfo();
                break;
            case "HMyRoomShopScene":
                HMyRoomShopScene MyRoomShopScene = HMainMenuSceneMng.I.GetCurrentScene() as HMyRoomShopScene;
                MyRoomShopScene.UpdateAccSkillInfo();
                MyRoomShopScene.UpdateInvenInfo();
                break;
            case "HBattleReady1Scene":
                break;
        }
    }
}
