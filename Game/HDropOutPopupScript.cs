/*
 * Handles the account-leave button. A click sends a leave request with the Facebook ID and the
 * user number. The handlers named for its outcome either reset the local friend data and load the
 * Facebook login scene, or show an error popup.
 */
using UnityEngine;
using GameCommon;

public class HDropOutPopupScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick()
	{
		HEtcMng.I.AuthenticationRequest.SendMemberLeave(HFBookMng.I.sFacebookID, Mng.I.MeUserInfo.UserTable.user.ToString());
	}
	
	void OnMemberLeaveOk()
	{
		// Friend caches are emptied and the installed-friend count is reset to zero before the
		// login scene loads.
		HEtcMng.I.InsalledFriendList.Clear();
		
		HFBookMng.I.FBFriendInfoDicList.Clear();
		HFBookMng.I.nInstalledFriendUserCnt = 0;
		
		HEtcMng.I.LoadLevelAsync("1_FacebookLogin");
	}
	
	void OnMemberLeaveFail()
	{
		HPrefabMng.I.CreateMessagePopupPrefab(
										"HCommon_Exit3Btn",
										new Vector3(0,0,-5),
										26,
										27, 
										false, 
										E_H_POPUPWINDOWTYPE.E_OK);
		HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnMemberLeaveFail() [HDropOutPopupScript.cs]");											
	}
	
	void OnMemberLeaveError()
	{
		HPrefabMng.I.CreateMessagePopupPrefab(
										"HGotoFirstScene",
										new Vector3(0,0,-5),
										1,
										27, 
										false, 
										E_H_POPUPWINDOWTYPE.E_OK);
	}
}
