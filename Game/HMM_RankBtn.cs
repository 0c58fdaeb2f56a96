/*
 * Builds the ranking popup from the player's friend list. A click sends the friend-info request.
 * On success the rank info popup and ranking scroll view are created, InitInfo fills in the
 * player's own rank, and CreateFriendBtns merges the friends with the player, sorts them by
 * nBattleRaking and creates up to 100 row buttons. bFriendFlag keeps the reply handlers idle
 * unless this button sent the request.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// One row of the ranking list. nBattleRaking is the sort key, and CreatePrefapName is the name the
/// row button is created under.
/// </summary>
public class HFriendSort
{
    public string sID;
    public long nBattleRaking;
    public string sName;
    public string CreatePrefapName;
    public int nRank;
}

public class HMM_RankBtn : MonoBehaviour
{
    // 정렬용.
    public List<HFriendSort> SortFriend;

    HRP_RankInfoPopup RankInfoPOpup;

    public GameObject RankingScrollViewGam;    
    public HRP_RankingScrollView RankingScrollView;
	
    public HSpirteFillAnimation FillAniScript;

    UIDraggableCamera DraggableCam;

    public GameObject HRP_FriendList_OffsetGam;
    public UITable Table;

    bool bFriendFlag = false;

	void Start () 
    {
        // The list is created here, so CreateFriendBtns and DestroySortFriend need Start to have
        // run.
        SortFriend = new List<HFriendSort>();
	}
	void Update () 
    {
	}
    void OnDestroy()
    {
        DestroySortFriend();
        SortFriend = null;
    }
    public void DestroySortFriend()
    {
        SortFriend.Clear();
    }
    void OnClick()
    {
        bFriendFlag = true;
        HEtcMng.I.FriendRequest.SendFriendInfo(Mng.I.MeUserInfo.UserTable.user.ToString());
    }
    /// <summary>
    /// Needs RankInfoPOpup and FillAniScript to be taken from the created popup first;
    /// OnFriendInfoSuccess does that before calling this method.
    /// </summary>
    void InitInfo()
    {
        int nRankImg = HEtcMng.I.CalcRankImg(Mng.I.MeUserInfo.UserTable.rank);
        int nRankNumImg = HEtcMng.I.CalcRankNumImg(Mng.I.MeUserInfo.UserTable.rank);

        string sRank = HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_RANKTEXT, nRankImg);        

        RankInfoPOpup.RankMyRankLabel.text = sRank + " " + nRankNumImg + " " + 
                                        HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_ETC, 38);

        RankInfoPOpup.HRP_RankNumSprite.spriteName = "RankNo" + nRankNumImg;
        RankInfoPOpup.HRP_RankSprite.spriteName = "RankIcon" + nRankImg;
        RankInfoPOpup.HRP_RankSphereSpirte.spriteName = "RankSphere" + nRankImg;

        int nrankExp = Mng.I.MeUserInfo.UserTable.rankExp;
        // The pair 6 and 9 shows 'Max' instead of exp/next. The fill animation below still runs
        // with the raw values.
        if (nRankImg == 6 && nRankNumImg == 9)
            RankInfoPOpup.RankExpLabel.text = "Max";
        else
            RankInfoPOpup.RankExpLabel.text = nrankExp + "/" + Mng.I.MeUserInfo.UserTable.nextexp;
               
        FillAniScript.StartFillAnimation(nrankExp, Mng.I.MeUserInfo.UserTable.nextexp);

    }
    void CreateFriendBtns()
    {
        // Holds the largest battle ranking among the friends. The player's own ranking is left out
        // of this maximum.
        long nLastUser = 0;
        foreach (var CurrFriends in  Mng.I.MeUserInfo.UserTable.FriendList)
        {
            HFriendSort Tmp = new HFriendSort();
            Tmp.sID = CurrFriends.Value.fbid;
            Tmp.sName = CurrFriends.Value.name;
            Tmp.nBattleRaking = CurrFriends.Value.battleRanking;
            Tmp.nRank = CurrFriends.Value.rank;
            if (nLastUser < Tmp.nBattleRaking)
            {
                nLastUser = Tmp.nBattleRaking;
            }
            SortFriend.Add(Tmp);
        }

        HFriendSort MyInfo = new HFriendSort();
        MyInfo.nBattleRaking = Mng.I.MeUserInfo.UserTable.ranking;
        MyInfo.sID = HFBookMng.I.sFacebookID;
        MyInfo.sName = HFBookMng.I.sFacebookName;
        MyInfo.nRank = Mng.I.MeUserInfo.UserTable.rank;
        SortFriend.Add(MyInfo);

        ++nLastUser;    // 제일 낮은 등수에다가 1을 추가적으로 더해준다.

        // Rows with ranking zero, the player's row included, get nLastUser and sort after every
        // ranked row. For example, friends at 4, 9 and 0 give nLastUser 10, so the order is 4, 9,
        // 10.
        foreach(var CurrData in SortFriend)
        {
            if (CurrData.nBattleRaking == 0)
            {
                CurrData.nBattleRaking = nLastUser;
            }
        }


        // List.Sort is not stable, so rows with equal rankings, such as several set to nLastUser,
        // may come out in any order.
        SortFriend.Sort(new CSort());

        int count = 0;
        foreach (var CurrFriends in SortFriend)
        {
            // At most 100 buttons are created. Rows past the hundredth are sorted but not shown.
            if (count >= 100)
                break;
            // The index prefix makes each row name distinct; for example, the third row for sID
            // 'x' becomes '2_x'.
            CurrFriends.CreatePrefapName = count + "_" + CurrFriends.sID;
            GameObject CurrGam = HPrefabMng.I.CreatePrefab(HRP_FriendList_OffsetGam, E_H_RESOURCELOAD.E_CURRENTSCENE, "HRP_RankingBtn", -2.0f, CurrFriends.CreatePrefapName, string.Empty);            
            HRP_RankingBtn CurScrip = CurrGam.GetComponent<HRP_RankingBtn>();

            CurScrip.sID = CurrFriends.sID;
            CurScrip.RankingRankSelectSprite.enabled = false;

            // Rows holding the filler value nLastUser show '-' and no ordinal instead of a number.
            if (nLastUser != CurrFriends.nBattleRaking)
            {
                CurScrip.RankingRankLabel.text = CurrFriends.nBattleRaking.ToString();
                CurScrip.RankingRankOrdinalLabel.text = Mng.I.SetRankOrdinal(CurrFriends.nBattleRaking);
            }
            else if (nLastUser == CurrFriends.nBattleRaking)
            {
                CurScrip.RankingRankLabel.text = "-";
                CurScrip.RankingRankOrdinalLabel.text = string.Empty;
            }
            CurScrip.RankNameLabel.text = CurrFriends.sName;


            CurScrip.DragCam.draggableCamera = DraggableCam;
            CurScrip.HRP_RankImgSpirte.spriteName = "RankIcon" + HEtcMng.I.CalcRankImg(CurrFriends.nRank);
            CurScrip.HRP_RankNumSpirte.spriteName = "RankNo" + HEtcMng.I.CalcRankNumImg(CurrFriends.nRank);
            CurScrip.HRP_RankSphereSpirte.spriteName = "RankSphere" + HEtcMng.I.CalcRankImg(CurrFriends.nRank);
            // The player's own row is found by Facebook ID and marked with the select sprite.
            if (CurrFriends.sID == HFBookMng.I.sFacebookID)
            {	
                CurScrip.RankingRankSelectSprite.enabled = true;
            }
            
            count++;
        }
    }

    private void OnFriendInfoSuccess()
    {

	    if (bFriendFlag == true)
        {

            // The popup and scroll view are created before InitInfo and before the name lookups
            // below, which read RankInfoPOpup and search the scene by name.
            GameObject RankInfoPopup = HPrefabMng.I.CreatePrefab("PopupOffset_II", E_H_RESOURCELOAD.E_CURRENTSCENE, "HRP_RankInfoPopup", -5.0f, string.Empty, string.Empty);
            RankInfoPOpup = RankInfoPopup.GetComponent<HRP_RankInfoPopup>();
            FillAniScript = RankInfoPopup.GetComponent<HSpirteFillAnimation>();

            RankingScrollViewGam = HPrefabMng.I.CreatePrefab("PopupOffset_II", E_H_RESOURCELOAD.E_CURRENTSCENE, "HRP_RankingScrollView", -1.0f, string.Empty, string.Empty);
            RankingScrollView = RankingScrollViewGam.GetComponent<HRP_RankingScrollView>();

            InitInfo();
            HRP_FriendList_OffsetGam = GameObject.Find("HRP_FriendList_Offset");
            Table = HRP_FriendList_OffsetGam.transform.GetComponent<UITable>();
            // DraggableCam must be set before CreateFriendBtns, which hands it to every row.
            DraggableCam = GameObject.Find("HRP_ScrollViewCamera").GetComponent<UIDraggableCamera>();

            CreateFriendBtns();
        }
        // The flag is cleared either way, so a stray later reply is ignored.
        bFriendFlag = false;
    }
    private void OnFriendInfoFail()
    {
        if (bFriendFlag == true)
        {
            bFriendFlag = false;
            HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0.0f, 0.0f, -5.0f), 26, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
            HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnFriendInfoFail() [HMM_RankBtn.cs]");
        }
    }
    private void OnFriendInfoError()
    {
        if (bFriendFlag == true)
        {
            bFriendFlag = false;
            HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", new Vector3(0.0f, 0.0f, -5.0f), 1, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
        }
    }


    /// <summary>
    /// Sorts in ascending nBattleRaking order, so rank 1 comes first.
    /// </summary>
    public class CSort : IComparer<HFriendSort>
    {
        public int Compare(HFriendSort x, HFriendSort y)
        {
            return x.nBattleRaking.CompareTo(y.nBattleRaking);
        }
    }
}
