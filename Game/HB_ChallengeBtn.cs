/*
 * Starts a battle against the opponent shown in the character info popup that is this button's
 * grandparent. OnClick checks for a ticket, copies the three slotted skills into the user info,
 * and sends a battle start request with the popup's nIndex. The OnBattleGameStart handlers act
 * only while bCheck is set, so only the button that sent the request reacts to its result. On
 * success the popup is closed, the mode is set to battle and the loading scene is loaded.
 */
using UnityEngine;
using GameCommon;

public class HB_ChallengeBtn : MonoBehaviour
{
    private FPI_CharinfoPopup CharinfoPopupSc;

    bool bCheck;
    UICamera cullingCamera = null;

    void Start()
    {
        // The scroll view clone must already exist when Start runs, or Find returns null and
        // GetComponent throws.
        cullingCamera = GameObject.Find("HB_BattleRankingPanelScrollViewPrefab(Clone)").GetComponent<UICamera>();
        CharinfoPopupSc = transform.parent.parent.GetComponent<FPI_CharinfoPopup>();
    }

    void Update()
    {
    }

    void OnClick()
    {
        if (Mng.I.MeUserInfo.UserTable.ticket == 0)
        {
            // With zero tickets only a message popup is shown and no request is sent.
            HPrefabMng.I.CreateMessagePopupPrefab(new Vector3(0, 0, -15), 20, 14, true, E_H_POPUPWINDOWTYPE.E_OK_CALCEL, "HRunShopPopup", "HMsgPopupCancel2Btn");
            return;
        }
        // Slot keys 1, 2 and 3 must all exist in SlotSkillDic, or the indexer throws.
        Mng.I.MeUserInfo.Skill1 = Mng.I.MeUserInfo.UserTable.SlotSkillDic[1].num;
        Mng.I.MeUserInfo.Skill2 = Mng.I.MeUserInfo.UserTable.SlotSkillDic[2].num;
        Mng.I.MeUserInfo.Skill3 = Mng.I.MeUserInfo.UserTable.SlotSkillDic[3].num;
        HEtcMng.I.BattleRequest.SendBattleStart(Mng.I.MeUserInfo.UserTable.user.ToString(), CharinfoPopupSc.nIndex.ToString());
        Mng.I.MeUserInfo.BattleIndex = CharinfoPopupSc.nIndex;
        bCheck = true;
    }

    #region 배틀 요청

    void OnBattleGameStartSuccess()
    {
        if ( bCheck )
        {
            if (cullingCamera != null)
            {
                cullingCamera.enabled = false;
            }

            HEtcMng.I.CalcTicketUpdate();
            HEtcMng.I.SendResponseMessage("OnSetTicketMessage");
            // The popup is destroyed by its grandparent name before the scene load starts.
            HPrefabMng.I.DestroyPrefab(transform.parent.parent.name);
            Mng.I.MeUserInfo.GameMode = E_J_GAMEMODE.E_J_GAMEMODE_BATTLE;
            ServerFunction.I.UseNetwork = false;
            HEtcMng.I.LoadLevelAsync("4_Loading");
        }
        bCheck = false;
    }
    void OnBattleGameStartFail()
    {
        if ( bCheck )
        {
            bCheck = false;
            HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0, 0, -5.0f), 26, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
            HEtcMng.I.AuthenticationRequest.SendLogFail( Mng.I.MeUserInfo.UserTable.user.ToString(), "OnBattleGameStartFail() [HB_ChallengeBtn.cs]");
        }    
    }
    void OnBattleGameStartError()
    {
        if (bCheck)
        {
            bCheck = false;
            HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", new Vector3(0, 0, -5.0f), 1, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
        }
    }
    #endregion
}
