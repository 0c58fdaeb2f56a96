/*
 * Drives one row of the ranking list. Update watches where the row sits in the scroll camera's
 * viewport and starts loading the row's profile picture the first time it comes on screen
 * vertically. A click sends a friend-select request to the server and raises bCallbackFlag. The
 * success, fail and error handlers act only while that flag is set, so only the row that sent the
 * request reacts. On success, SetCharInfo builds the character info popup from the cached friend
 * data for sID.
 */
using System.Collections;
using UnityEngine;

public class HRP_RankingBtn : MonoBehaviour
{
    public UILabel RankingRankLabel;
    public UILabel RankingRankOrdinalLabel;
    public UILabel RankNameLabel;
    public UITexture RankPhotoSprite;

    public UIDragCamera DragCam;
    public UISlicedSprite RankingRankSelectSprite;

    public UISprite HRP_RankImgSpirte;
    public UISprite HRP_RankNumSpirte;
    public UISprite HRP_RankSphereSpirte;

    /// <summary>
    /// The row's user ID. It is used for the picture request, the click request and the friend-info
    /// lookup.
    /// </summary>
    public string sID = string.Empty;

    public Shader UserShader;
    public Material Mat;
    public WWW www;

    public Camera Cam;
    private Vector3 Pos;

    /// <summary>
    /// Set the first time the row is inside the viewport and never cleared, so a row asks for its
    /// picture at most once.
    /// </summary>
    private bool bImgLoadFlag = false;
    /// <summary>
    /// The wait in seconds that SetLoadImg uses before it starts the picture load.
    /// </summary>
    private float fImgLoadDelayTime = 5.0f;

    private GameObject PopupGam;
    private FPI_CharinfoPopup CharinfoPopupSc;

    /// <summary>
    /// True from a sent friend-select request until one of the three result handlers consumes it.
    /// </summary>
    private bool bCallbackFlag = false;

    // Use this for initialization
    void Start()
    {
        // Update depends on this camera. The row's position is measured in the scroll view
        // camera's viewport, not the main camera's.
        Cam = GameObject.Find("HRP_ScrollViewCamera").GetComponent<Camera>();
    }

    // Update is called once per frame
    void Update()
    {
        // 화면 박에 있을 경우 이미지 로딩을 불러오지 않게 한다.
        Pos = Cam.WorldToViewportPoint(transform.position);
        // Only the viewport y is tested, strictly between 0 and 1, so a row above or below the
        // visible strip does not load its picture.
        if (Pos.y > 0 && Pos.y < 1)
        {
            if (bImgLoadFlag == false)
            {
                bImgLoadFlag = true;

                // With an empty sID the flag is still set, so the row never tries to load a
                // picture later.
                if (sID.Length != 0)
                    StartCoroutine("GetFaceBookImg", sID);    // 이미지 로딩.
            }
        }
    }

    void Destroy()
    {
        www.Dispose();
        Destroy(Mat);
        www = null;
        Mat = null;
    }

    // ID가져오기 
    void OnClick()
    {     
        // A click on the player's own row does nothing.
        if (sID == HFBookMng.I.sFacebookID)
            return;

        // 어드민의 고유번호 호출.
        string sArray = Mng.I.GetFriendUserNum(sID);

        // A null user number means no match for sID, so no request is sent and no callback is
        // awaited.
        if (sArray != null)
        {
            string TargetUserNum = Mng.I.GetFriendUserNum(sID);

            // 서버에 선택한 친구정보 요청.
            HEtcMng.I.FriendRequest.SendFriendSelect(Mng.I.MeUserInfo.UserTable.user.ToString(), TargetUserNum);

            // 콜백 대기..
            bCallbackFlag = true;

        }
    }

    // 캐릭터 정보창 생성.
    void SetCharInfo()
    {
        // The popup is created under PopupOffset_III. If it lacks an FPI_CharinfoPopup component,
        // the method returns and leaves the popup unfilled.
        PopupGam = HPrefabMng.I.CreatePrefab("PopupOffset_III", E_H_RESOURCELOAD.E_CURRENTSCENE, "FPI_CharinfoPopup");
        CharinfoPopupSc = PopupGam.GetComponent<FPI_CharinfoPopup>();

        if (CharinfoPopupSc == null)
            return;

        CharinfoPopupSc.sFaceBookID = sID;

        // With no friend entry for sID, the popup keeps its prefab defaults except for the
        // Facebook ID.
        GameCommon.PTypes_Friend x = Mng.I.GetFriendInfo(sID);

        if (x != null)
        {
            // The rank icon and rank sphere names share one rank index, and the level number uses
            // a separate one, each added to a fixed sprite prefix.
            CharinfoPopupSc.FPI_RankIconSprite.spriteName = "RankIcon" + HEtcMng.I.CalcRankImg(x.rank);
            CharinfoPopupSc.FPI_RankLevelSprite.spriteName = "RankNo" + HEtcMng.I.CalcRankNumImg(x.rank);
            CharinfoPopupSc.FPI_RankSphereSprite.spriteName = "RankSphere" + HEtcMng.I.CalcRankImg(x.rank);

            CharinfoPopupSc.FPI_RealNameLabel.text          = x.name;
            CharinfoPopupSc.FPI_NickNameLabel.text          = x.nick;
            CharinfoPopupSc.FPI_BattleRankingLabel.text     = x.battleRanking.ToString();
            CharinfoPopupSc.FPI_BattleRankingOrdinalLabel.text = Mng.I.SetRankOrdinal(x.battleRanking);

            // The format "{0:#,###}" turns 0 into an empty string, so zero is printed plainly. For
            // example, 1234567 becomes "1,234,567" with the culture's group separator.
            if (x.battleScore == 0)
                CharinfoPopupSc.FPI_RPointLabel.text = x.battleScore.ToString();
            else
                CharinfoPopupSc.FPI_RPointLabel.text = string.Format("{0:#,###}", x.battleScore);

            CharinfoPopupSc.FPI_ChLevelLabel.text = ("Lv. " + x.level.ToString());
            CharinfoPopupSc.FPI_ChNameLabel.text = x.charactername;

            // Each stat shows its bonus only when the bonus is nonzero. For example, attack 50
            // with bonus 5 gives "50 (+5)".
            if (x.addition_attributes.attack != 0)
                CharinfoPopupSc.FPI_0_AttackLabel.text = x.attributes.attack + " (+" + x.addition_attributes.attack + ")";
            else
                CharinfoPopupSc.FPI_0_AttackLabel.text = x.attributes.attack.ToString();


            if (x.addition_attributes.defence != 0)
                CharinfoPopupSc.FPI_1_DefenceLabel.text = x.attributes.defence + " (+" + x.addition_attributes.defence + ")";
            else
                CharinfoPopupSc.FPI_1_DefenceLabel.text = x.attributes.defence.ToString();
            
            if (x.addition_attributes.range != 0)
                CharinfoPopupSc.FPI_2_RangeLabel.text = (x.attributes.range + " (+" + x.addition_attributes.range + ")");
            else
                CharinfoPopupSc.FPI_2_RangeLabel.text = x.attributes.range.ToString();

            if (x.addition_attributes.stamina != 0)
                CharinfoPopupSc.FPI_3_StaminaLabel.text = x.attributes.stamina + " (+" + x.addition_attributes.stamina + ")";
            else
                CharinfoPopupSc.FPI_3_StaminaLabel.text = x.attributes.stamina.ToString();

            // An acc above zero picks sprite "Acc" plus the value and a name such as "+3 " plus
            // accname. Otherwise the icon is hidden and the name is blanked.
            if (x.acc > 0)
            {
                CharinfoPopupSc.FPI_AccImgSprite.spriteName     = "Acc" + x.acc;
                CharinfoPopupSc.FPI_AccNameLabel.text           = "+" + x.enchant + " " + x.accname;
            }
            else
            {
                CharinfoPopupSc.FPI_AccImgSprite.enabled = false;
                CharinfoPopupSc.FPI_AccNameLabel.text = string.Empty;
            }


            CharinfoPopupSc.FPI_ChCharSprite.spriteName = HEtcMng.I.CalcCharSpriteName(x.character.ToString());

            // A zero matchtime hides the challenge notice and timer. Any other value disables the
            // challenge button's collider, greys its sprite and shows the timer.
            if (x.matchtime == 0)
            {
                CharinfoPopupSc.FPI_ChallNoticeLabel.enabled = false;
                CharinfoPopupSc.FPI_ChallTimerLabel.enabled = false;
            }
            else 
            {
                CharinfoPopupSc.FPI_ChallengeBtnColl.enabled = false;
                CharinfoPopupSc.FPI_ChallengeBtnSprite.color = Color.gray;

                CharinfoPopupSc.FPI_ChallNoticeLabel.enabled = true;
                CharinfoPopupSc.FPI_ChallTimerLabel.enabled = true;
            }
            
            // The ticket button follows the same pattern. A nonzero tickettime disables its
            // collider and first sprite and shows the timer and the second sprite.
            if (x.tickettime == 0)
            {
                CharinfoPopupSc.FPI_TicketTimerLabel.enabled = false;
                CharinfoPopupSc.FPI_TiocketBtnSpirte2.enabled = false;
            }
            else
            {
                CharinfoPopupSc.FPI_TiocketBtnColl.enabled = false;
                CharinfoPopupSc.FPI_TiocketBtnSpirte1.enabled = false;

                CharinfoPopupSc.FPI_TicketTimerLabel.enabled = true;
                CharinfoPopupSc.FPI_TiocketBtnSpirte2.enabled = true;
            }
        }
        
    }

    // 친구 정보요청 성공.
    void OnFriendSelectSuccess()
    {
        // Only the row whose click set the flag opens the popup, and it clears the flag so a
        // repeated message is ignored.
        if (bCallbackFlag == true)
        {
            SetCharInfo();

            bCallbackFlag = false;
        }
    }

    // 친구 정보요청 실패.
    void OnFriendSelectFail()
    {
        // Failure shows an OK message popup with text ids 26 and 27 and reports the failure to the
        // log server.
        if (bCallbackFlag == true)
        {  
            bCallbackFlag = false;

            // 경고메세지창 ( 잠시 후 다시 시도해 주세요. ). -> 확인버튼.
            HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0, 0, -5.0f), 26, 27, false, E_H_POPUPWINDOWTYPE.E_OK);

            // 로그서버 요청.
            HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnFriendSelectFail() [HRP_RankingBtn.cs]");
        }
    }

    // 친구 정보요청 에러.
    void OnFriendSelectError()
    {
        // An error shows a popup whose button leads back to the first scene.
        if (bCallbackFlag == true)
        {
            bCallbackFlag = false;

            // 재실행 메세지 창을 통해 초기화면으로 이동시킨다.
            HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", new Vector3(0, 0, -5.0f), 1, 41, false, E_H_POPUPWINDOWTYPE.E_OK);

        }
    }

    /* 이미지 로딩. */
    IEnumerator GetFaceBookImg(string sID)
    {
        // The coroutine waits until the picture download for this ID finishes before it touches
        // the material.
        WWW www = new WWW("https://graph.facebook.com/" + sID + "/picture");
        yield return www;

        // Builds a fresh material from UserShader with a 60x60 RGB24 texture, assigns it to the
        // row, and then puts the downloaded texture in its place.
        Mat = new Material(UserShader);
        Mat.mainTexture = new Texture2D(60, 60, TextureFormat.RGB24, false, false);
        RankPhotoSprite.material = Mat;
        RankPhotoSprite.material.mainTexture = www.texture;
    }

    /// <summary>
    /// Waits fImgLoadDelayTime seconds, 5 by default, and then starts GetFaceBookImg for the given
    /// ID.
    /// </summary>
    IEnumerator SetLoadImg(string sID)
    {
        yield return new WaitForSeconds(fImgLoadDelayTime);
        StartCoroutine("GetFaceBookImg", sID);
    }

}
