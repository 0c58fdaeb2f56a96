/*
 * A button that opens a character info popup for another user. Start reads the user id from the
 * parent's HP_TabNoticeBtnPreab. A click sets bCallbackFlag and sends a select request with that
 * id. The success, failure and error handlers act only while the flag is set and then clear it, so
 * a handler call with no prior click is ignored. On success, SetCharInfo creates the popup and
 * fills it from Mng.I.MeUserInfo.UserTable.Ai.
 */
using UnityEngine;

public class PNP_CharInfoBtn : MonoBehaviour
{
    public UISprite CharSprite;
    public UISprite RankSprite;
    public UISprite RankNumSprite;
    public UISprite SphereSprite;
    public UILabel NameLabel;
    public UILabel NickLabel;

    public UIDragCamera DragCam;

    public string sUserNum = string.Empty;

    private GameObject PopupGam;
    private FPI_CharinfoPopup CharinfoPopupSc;
    
    bool bCallbackFlag = false;
	// Use this for initialization
	void Start () 
    {
        // transform.parent.transform is just the parent; the parent must carry
        // HP_TabNoticeBtnPreab for the id to be read.
        sUserNum = transform.parent.transform.GetComponent<HP_TabNoticeBtnPreab>().UserID;
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    void OnClick()
    {
       // The flag is set before the request is sent so the handlers below can tell that a response
       // follows this click.
       bCallbackFlag = true;
      HEtcMng.I.MailBoxRequest.SendMailAlrimeeOtherSelect(sUserNum);
    }

    private void SetCharInfo()
    {
        PopupGam = HPrefabMng.I.CreatePrefab("PopupOffset_III", E_H_RESOURCELOAD.E_CURRENTSCENE, "HP_CharinfoPopup", -1, string.Empty, string.Empty);

        CharinfoPopupSc = PopupGam.GetComponent<FPI_CharinfoPopup>();

        // The prefab must carry FPI_CharinfoPopup; if it does not, a log line is written and the
        // popup stays unfilled.
        if (CharinfoPopupSc == null)
        {
            Debug.Log("CharinfoPopupSc is null [PNP_CharInfoBtn.cs]==========================================");
            return;
        }

        // The popup is filled from the Ai entry of the local user table, not from sUserNum; if
        // that entry is null, the created popup is left unfilled.
        GameCommon.PTypes_Friend UserInfo = Mng.I.MeUserInfo.UserTable.Ai;

        if (UserInfo != null)
        {
            CharinfoPopupSc.sFaceBookID = UserInfo.fbid;

            // Icon and sphere share CalcRankImg, while the number sprite uses CalcRankNumImg on
            // the same rank.
            CharinfoPopupSc.FPI_RankIconSprite.spriteName = "RankIcon" + HEtcMng.I.CalcRankImg(UserInfo.rank).ToString();
            CharinfoPopupSc.FPI_RankLevelSprite.spriteName = "RankNo" + HEtcMng.I.CalcRankNumImg(UserInfo.rank).ToString();
            CharinfoPopupSc.FPI_RankSphereSprite.spriteName = "RankSphere" + HEtcMng.I.CalcRankImg(UserInfo.rank).ToString();

            CharinfoPopupSc.FPI_RealNameLabel.text = UserInfo.name;

            CharinfoPopupSc.FPI_NickNameLabel.text = UserInfo.nick;

            CharinfoPopupSc.FPI_BattleRankingLabel.text = UserInfo.battleRanking.ToString();
            CharinfoPopupSc.FPI_BattleRankingOrdinalLabel.text = Mng.I.SetRankOrdinal(UserInfo.battleRanking);

            // Zero is written with ToString because the "#,###" format prints an empty string for
            // zero; other scores get group separators, e.g. 12345 becomes "12,345".
            if (UserInfo.battleScore == 0)
            {
                CharinfoPopupSc.FPI_RPointLabel.text = UserInfo.battleScore.ToString();
            }
            else
            {
                CharinfoPopupSc.FPI_RPointLabel.text = string.Format("{0:#,###}", UserInfo.battleScore);
            }

            CharinfoPopupSc.FPI_ChLevelLabel.text = "Lv. " + UserInfo.level.ToString();

            CharinfoPopupSc.FPI_ChNameLabel.text = UserInfo.charactername;

            // Each ability shows its base value, with the bonus added in brackets only when the
            // bonus is non-zero, e.g. attack 10 with bonus 3 gives "10 (+3)".
            if (UserInfo.addition_attributes.attack != 0)
            {
                CharinfoPopupSc.FPI_0_AttackLabel.text = UserInfo.attributes.attack + " (+" + UserInfo.addition_attributes.attack + ")";
            }
            else
            {
                CharinfoPopupSc.FPI_0_AttackLabel.text = UserInfo.attributes.attack.ToString();
            }

            if (UserInfo.addition_attributes.defence != 0)
            {
                CharinfoPopupSc.FPI_1_DefenceLabel.text = UserInfo.attributes.defence + " (+" + UserInfo.addition_attributes.defence + ")";
            }
            else
            {
                CharinfoPopupSc.FPI_1_DefenceLabel.text = UserInfo.attributes.defence.ToString();
            }

            if (UserInfo.addition_attributes.range != 0)
            {
                CharinfoPopupSc.FPI_2_RangeLabel.text = UserInfo.attributes.range + " (+" + UserInfo.addition_attributes.range + ")";
            }
            else
            {
                CharinfoPopupSc.FPI_2_RangeLabel.text = UserInfo.attributes.range.ToString();
            }

            if (UserInfo.addition_attributes.stamina != 0)
            {
                CharinfoPopupSc.FPI_3_StaminaLabel.text = UserInfo.attributes.stamina + " (+" + UserInfo.addition_attributes.stamina + ")";
            }
            else
            {
                CharinfoPopupSc.FPI_3_StaminaLabel.text = UserInfo.attributes.stamina.ToString();
            }

            // An accessory number above zero selects the sprite "Acc" plus the number and a name
            // prefixed with the enchant level, e.g. enchant 5 gives "+5 " then the accessory name.
            // Otherwise the sprite is hidden and the name is cleared.
            if (UserInfo.acc > 0)
            {
                CharinfoPopupSc.FPI_AccImgSprite.spriteName = "Acc" + UserInfo.acc.ToString();

                CharinfoPopupSc.FPI_AccNameLabel.text = "+" + UserInfo.enchant + " " + UserInfo.accname;
            }
            else
            {
                CharinfoPopupSc.FPI_AccImgSprite.enabled = false;
                CharinfoPopupSc.FPI_AccNameLabel.text = string.Empty;
            }

            // The character sprite name is computed from the character number passed as a string.
            CharinfoPopupSc.FPI_ChCharSprite.spriteName = HEtcMng.I.CalcCharSpriteName(UserInfo.character.ToString());
        }
    }

    void OnMailAlrimeeSelectSuccess()
    {
        if (bCallbackFlag)
        {
            SetCharInfo();
            bCallbackFlag = false;
        }
    }

    void OnMailAlrimeeSelectFail()
    {
        if (bCallbackFlag)
        {
            bCallbackFlag = false;
            // On failure, a popup is shown and the failure is logged to the server with the user
            // id and handler name; the error handler only shows a different popup.
            HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0, 0, -5), 26, 27, false, E_H_POPUPWINDOWTYPE.E_OK);

            HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnMailAlrimeeSelectFail() [PNP_CharInfoBtn.cs]");
        }
    }

    void OnMailAlrimeeSelectError()
    {
        if (bCallbackFlag)
        {
            bCallbackFlag = false;
            HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", new Vector3(0, 0, -5), 1, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
        }
    }
}
