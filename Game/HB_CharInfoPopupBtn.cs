/*
 * Asks the server to select a battle ranking entry and, on success, opens a character info popup
 * filled from that entry. OnClick finds the entry by matching PRanking_Data.index, sends the
 * select request and sets bCheck, so only this button handles the OnBattleGameSelect result.
 * SetCharInfo then creates the popup and copies rank icons, name, ranking, points, level,
 * attributes, accessory and character sprite into it. The nIndex stored on the popup is read later
 * by HB_ChallengeBtn when a battle is started.
 */
using UnityEngine;
using GameCommon;

public class HB_CharInfoPopupBtn : MonoBehaviour
{
    bool bCheck;

    public HB_BattleRankListPrefab BRankingListSc;
    private GameObject PopupGam;
    private FPI_CharinfoPopup CharinfoPopupSc;

    #region Unity 이벤트 함수
    void Start()
    {     
    }

    void Update()
    {
    }

    void OnClick()
    {
       // No request is sent when no ranking entry has this index.
       GameCommon.PRanking_Data RankData = GetFriendInfo(BRankingListSc.nIndex);
       if (RankData != null)
       {
           HEtcMng.I.BattleRequest.SendBattleSelect(Mng.I.MeUserInfo.UserTable.user.ToString(), BRankingListSc.nIndex.ToString());
           bCheck = true;
       }
       
    }

    void OnBattleGameSelectSuccess()
    {
        if (bCheck)
        {
            SetCharInfo();
        }
        // Cleared after any success message, so a repeated message does not open a second popup.
        bCheck = false;
    }
    void OnBattleGameSelectFail()
    {
        if (bCheck)
        {
            bCheck = false;
            HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0, 0, -5.0f), 26, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
            HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnBattleGameSelectFail() [HB_CharInfoPopupBtn.cs]");
        }   
    }
    void OnBattleGameSelectError()
    {
        if (bCheck)
        {
            bCheck = false;
            HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", new Vector3(0, 0, -5.0f), 1, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
        }
    }
    #endregion
    #region 함수
    void SetCharInfo()
    {
        // The popup is created under PopupOffset_III at depth -20; without an FPI_CharinfoPopup
        // component nothing more is filled in.
        PopupGam = HPrefabMng.I.CreatePrefab("PopupOffset_III", E_H_RESOURCELOAD.E_CURRENTSCENE, "HB_CharinfoPopup", -20.0f);
        CharinfoPopupSc = PopupGam.GetComponent<FPI_CharinfoPopup>();
        if (CharinfoPopupSc == null)
        {
            return;
        }
        CharinfoPopupSc.sFaceBookID = string.Empty;
        CharinfoPopupSc.nIndex = BRankingListSc.nIndex;

        // This lookup uses the dictionary key, whereas GetFriendInfo matched the entry's index
        // field; the labels are filled only when the two agree, otherwise the popup keeps its
        // prefab defaults.
        if (Mng.I.MeUserInfo.UserTable.BattleRanking.ContainsKey(BRankingListSc.nIndex))
        {
            PRanking_Data RankData = Mng.I.MeUserInfo.UserTable.BattleRanking[BRankingListSc.nIndex] as PRanking_Data;

            if (RankData != null)
            {
                CharinfoPopupSc.sFaceBookID = RankData.fbid;
                CharinfoPopupSc.FPI_RankIconSprite.spriteName = "RankIcon" + HEtcMng.I.CalcRankImg(RankData.rank);
                CharinfoPopupSc.FPI_RankLevelSprite.spriteName = "RankNo" + HEtcMng.I.CalcRankNumImg(RankData.rank);
                CharinfoPopupSc.FPI_RankSphereSprite.spriteName = "RankSphere" + HEtcMng.I.CalcRankImg(RankData.rank);
                CharinfoPopupSc.FPI_NickNameLabel.text = RankData.nick;
                CharinfoPopupSc.FPI_BattleRankingLabel.text = RankData.ranking.ToString();
                CharinfoPopupSc.FPI_BattleRankingOrdinalLabel.text = Mng.I.SetRankOrdinal(RankData.ranking);
                // The "#,###" format turns 0 into an empty string, so zero is printed directly;
                // 12345 becomes "12,345".
                if (RankData.score == 0)
                {
                    CharinfoPopupSc.FPI_RPointLabel.text = RankData.score.ToString();
                }
                else
                {
                    CharinfoPopupSc.FPI_RPointLabel.text = string.Format("{0:#,###}", RankData.score);
                }
                CharinfoPopupSc.FPI_ChLevelLabel.text = "Lv. " + RankData.level.ToString();
                CharinfoPopupSc.FPI_ChNameLabel.text = RankData.charactername;

                // A nonzero bonus is shown after the base value, e.g. attack 50 with bonus 5 gives
                // "50 (+5)".
                if (RankData.addition_attributes.attack != 0)
                {
                    CharinfoPopupSc.FPI_0_AttackLabel.text = RankData.attributes.attack + " (+" + RankData.addition_attributes.attack + ")";
                }
                else
                {
                    CharinfoPopupSc.FPI_0_AttackLabel.text = RankData.attributes.attack.ToString();
                }
                if (RankData.addition_attributes.defence != 0)
                {
                    CharinfoPopupSc.FPI_1_DefenceLabel.text = RankData.attributes.defence + " (+" + RankData.addition_attributes.defence + ")";
                }
                else
                {
                    CharinfoPopupSc.FPI_1_DefenceLabel.text = RankData.attributes.defence.ToString();
                }
                if (RankData.addition_attributes.range != 0)
                {
                    CharinfoPopupSc.FPI_2_RangeLabel.text = RankData.attributes.range + " (+" + RankData.addition_attributes.range + ")";
                }
                else
                {
                    CharinfoPopupSc.FPI_2_RangeLabel.text = RankData.attributes.range.ToString();
                }
                if (RankData.addition_attributes.stamina != 0)
                {
                    CharinfoPopupSc.FPI_3_StaminaLabel.text = RankData.attributes.stamina + " (+" + RankData.addition_attributes.stamina + ")";
                }
                else
                {
                    CharinfoPopupSc.FPI_3_StaminaLabel.text = RankData.attributes.stamina.ToString();
                }
                // With an accessory, acc 7, enchant 3 and name "Ring" give sprite "Acc7" and label
                // "+3 Ring"; with none the sprite is hidden and the label cleared.
                if (RankData.acc > 0)
                {
                    CharinfoPopupSc.FPI_AccImgSprite.spriteName = "Acc" + RankData.acc;
                    CharinfoPopupSc.FPI_AccNameLabel.text = "+" + RankData.enchant + " " + RankData.accname;
                }
                else
                {
                    CharinfoPopupSc.FPI_AccImgSprite.enabled = false;
                    CharinfoPopupSc.FPI_AccNameLabel.text = string.Empty;
                }

                CharinfoPopupSc.FPI_ChCharSprite.spriteName = HEtcMng.I.CalcCharSpriteName(RankData.character.ToString());
            }
        }
    }

    /// <summary>
    /// Linear scan over the ranking values that returns the first entry whose index matches, or
    /// null.
    /// </summary>
    GameCommon.PRanking_Data GetFriendInfo(long nIndex)
    {
        foreach (GameCommon.PRanking_Data Data in Mng.I.MeUserInfo.UserTable.BattleRanking.Values)
        {
            if (Data.index == nIndex)
            {
                return Data;
            }
        }
        return null;
    }
    #endregion
}
