/*
 * Opens the community popup after the player's friend information arrives. OnClick sends the
 * friend-info request and sets bFriendFlag. The success handler then builds the popup, caches
 * three of its child transforms and creates the scroll view for the tab that
 * HEtcMng.I.eCommunityPopup selects. CreateScrollView places the selection sprite over that tab's
 * button and fills the list with one button per game friend or per Facebook friend. The two
 * Destroy methods remove those buttons by the ids they were created with, so the create and
 * destroy names must stay in step.
 */
using UnityEngine;

public class HMM_BotCommunityBtn : MonoBehaviour
{
     /// <summary>
     /// These are children of the community popup, found in OnFriendInfoSuccess.
     /// SelectSpritePosCalc reads them, so it only works after a successful reply on this
     /// component.
     /// </summary>
     private Transform SelSpriteTm;
     private Transform CateFriendBtnTm;
     private Transform CateFaceBtnTm;

     /// <summary>
     /// OnClick sets this and every reply handler checks it, so only a reply that follows this
     /// button's own request builds the popup or shows a message.
     /// </summary>
     private bool bFriendFlag = false;

	 void Start () 
     {
	 
	 }
	 void Update () 
     {
	 
	 }
     void OnClick()
     {
       bFriendFlag = true;
       HEtcMng.I.FriendRequest.SendFriendInfo(Mng.I.MeUserInfo.UserTable.user.ToString());
     }
     public void CreateScrollView(string sPrefabName)
     {
       // The scroll-view prefab has to exist first, because CreateFriendOrFaceFriendBtn finds its
       // camera and list offset objects by name with GameObject.Find.
       HPrefabMng.I.CreatePrefab("PopupOffset_II", E_H_RESOURCELOAD.E_CURRENTSCENE, sPrefabName, -2.0f, string.Empty, string.Empty);
       SelectSpritePosCalc();
       CreateFriendOrFaceFriendBtn();
     }
     /// <summary>
     /// Moves the selection sprite onto the tab button for the current popup kind. Any other
     /// eCommunityPopup value leaves the sprite where it is.
     /// </summary>
     public void SelectSpritePosCalc()
     {
         switch (HEtcMng.I.eCommunityPopup)
         {
             case E_H_COMMUNITYPOPUP.E_FRIENDINFO:
                SelSpriteTm.localPosition = CateFriendBtnTm.localPosition;            
                break;
             case E_H_COMMUNITYPOPUP.E_FACEBOOKFRINDINFO:
                SelSpriteTm.localPosition = CateFaceBtnTm.localPosition;
                break;
         }
     }
     /// <summary>
     /// Game friends get one button each from UserTable.FriendList, filled with a character sprite,
     /// name, nick and rank sprites. Facebook friends come from FBFriendInfoDicList, capped at
     /// Mng.I.nFacebookFriends entries.
     /// </summary>
     public void CreateFriendOrFaceFriendBtn()
     {
         UIDraggableCamera DraggableCam = null;
         switch (HEtcMng.I.eCommunityPopup)
         {
             case E_H_COMMUNITYPOPUP.E_FRIENDINFO:
                 // Each button's drag script is pointed at this camera, so dragging a button
                 // scrolls the list.
                 DraggableCam = GameObject.Find("HFP_FriendSCrollViewCamera").GetComponent<UIDraggableCamera>();
                GameObject HFP_FriendList_OffsetGam = GameObject.Find("HFP_FriendList_Offset");

                foreach (var CurrFriends in Mng.I.MeUserInfo.UserTable.FriendList)
                {
                    GameObject FriendListGam = HPrefabMng.I.CreatePrefab(HFP_FriendList_OffsetGam, E_H_RESOURCELOAD.E_CURRENTSCENE, "HFP_FriendBtn", -2.0f, CurrFriends.Value.fbid, string.Empty);
                    HFP_FriendBtn FriendBtnScrip = FriendListGam.transform.GetComponent<HFP_FriendBtn>();
                    FriendBtnScrip.DragCam.draggableCamera = DraggableCam;
                    string CharNum = CurrFriends.Value.character.ToString();
                   
                    FriendBtnScrip.CharSprite.spriteName = HEtcMng.I.CalcCharSpriteName(CharNum);
                    FriendBtnScrip.NameLabel.text = CurrFriends.Value.name;
                    FriendBtnScrip.NickLabel.text = CurrFriends.Value.nick;
                    // Each sprite name is a prefix plus a computed index; for example, 'RankNo' +
                    // 3 gives 'RankNo3'. The icon and the sphere both use the value from
                    // CalcRankImg.
                    FriendBtnScrip.RankNumSprite.spriteName = "RankNo" + HEtcMng.I.CalcRankNumImg(CurrFriends.Value.rank);
                    FriendBtnScrip.RankSprite.spriteName = "RankIcon" + HEtcMng.I.CalcRankImg(CurrFriends.Value.rank);
                    FriendBtnScrip.SphereSprite.spriteName = "RankSphere" + HEtcMng.I.CalcRankImg(CurrFriends.Value.rank);
                }
                 break;
             case E_H_COMMUNITYPOPUP.E_FACEBOOKFRINDINFO:
                DraggableCam = GameObject.Find("HFP_FaceFriendSCrollViewCamera").GetComponent<UIDraggableCamera>();
                UITable Table = GameObject.Find("HFP_FaceFriendList_Offset").GetComponent<UITable>();
                GameObject HFP_FaceFriendList_OffsetGam = GameObject.Find("HFP_FaceFriendList_Offset");

                int Count = 0;

                foreach (var CurrFriends in HFBookMng.I.FBFriendInfoDicList)
                {
                    // Post-increment compares first and then counts. With nFacebookFriends = 2,
                    // entries 0 and 1 pass and the third reaches the break, so exactly that many
                    // buttons are made.
                    if (Count++ >= Mng.I.nFacebookFriends)
                        break;
                    GameObject FriendListGam = HPrefabMng.I.CreatePrefab("HFP_FaceFriendList_Offset", E_H_RESOURCELOAD.E_CURRENTSCENE, "HFP_FaceFriendBtn", -2.0f, CurrFriends.Value.sID, string.Empty);

                    Debug.Log(FriendListGam.name);
                    HFP_FaceFriendBtn FacefriendBtnScrip = FriendListGam.transform.GetComponent<HFP_FaceFriendBtn>();
                    FacefriendBtnScrip.DragCam.draggableCamera = DraggableCam;

                    FacefriendBtnScrip.NameLabel.text = CurrFriends.Value.sName;

                    // A PlayerPrefs key equal to the friend's sID turns off the button's collider,
                    // so it can't be clicked, and shows both invite check sprites.
                    if (PlayerPrefs.HasKey(CurrFriends.Value.sID))
                    {
                        FriendListGam.collider.enabled = false;
                        FacefriendBtnScrip.HFP_InviteCheckBackSprite.enabled = true;
                        FacefriendBtnScrip.HFP_InviteCheckSprite.enabled = true;
                    }
                }
                  break;
         }
     }
     /// <summary>
     /// Destroys each game-friend button by its fbid plus '(Clone)', then the scroll view.
     /// FriendList must still hold the entries that built the list.
     /// </summary>
     public void DestroyFriendBtns()
     {
        foreach (var CurrFriends in Mng.I.MeUserInfo.UserTable.FriendList)
        {
            HPrefabMng.I.DestroyPrefab(CurrFriends.Value.fbid + "(Clone)");
        }
        HPrefabMng.I.DestroyPrefab("HFP_CommunityPopupFriendScrollView(Clone)");
     }
     /// <summary>
     /// Same as DestroyFriendBtns for the Facebook list, keyed by sID. Entries past the
     /// nFacebookFriends cap have no button, so their names simply match nothing created here.
     /// </summary>
     public void DestoryFaceFriendBtns()
     {        
         foreach (var CurrFriends in HFBookMng.I.FBFriendInfoDicList)
         {
             HPrefabMng.I.DestroyPrefab(CurrFriends.Value.sID + "(Clone)");
         }
         HPrefabMng.I.DestroyPrefab("HFP_CommunityPopupFaceFriendScrollView(Clone)");
     }
     private void OnFriendInfoSuccess()
     {
         if (bFriendFlag)
         {
             GameObject CommunityPop = HPrefabMng.I.CreatePrefab("PopupOffset_II", E_H_RESOURCELOAD.E_CURRENTSCENE, "HFP_CommunityPopup", -1.0f, string.Empty, string.Empty);
             CateFriendBtnTm = CommunityPop.transform.FindChild("HFP_CateFriendBtn");
             CateFaceBtnTm = CommunityPop.transform.FindChild("HFP_CateFaceBtn");
             SelSpriteTm = CommunityPop.transform.FindChild("HFP_SelSprite");

             if (HEtcMng.I.eCommunityPopup == E_H_COMMUNITYPOPUP.E_FRIENDINFO)
                CreateScrollView("HFP_CommunityPopupFriendScrollView");             
             else
                CreateScrollView("HFP_CommunityPopupFaceFriendScrollView");            
         }
         // The flag is cleared whether or not it was set, so a later reply needs a new click.
         bFriendFlag = false;
     }
     private void OnFriendInfoFail()
     {
         if (bFriendFlag)
         {
             bFriendFlag = false;
             // Shows the OK popup and also reports the failure through SendLogFail, tagged with
             // this method and file name.
             HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0.0f, 0.0f, -5.0f), 26, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
             HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnFriendInfoFail() [HMM_BotCommunityBtn.cs]");
         }
     }
     private void OnFriendInfoError()
     {
         if (bFriendFlag)
         {
             bFriendFlag = false;
             // Unlike the fail path, an error only shows the popup and sends no log.
             HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", new Vector3(0.0f, 0.0f, -5.0f), 1, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
         }
     }
}
