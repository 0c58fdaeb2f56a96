/*
 * Signs in to Facebook on a click and chains two graph requests: the session event asks for "me",
 * whose reply stores the identity in HFBookMng and asks for "me/friends", whose reply rebuilds the
 * friend list before the login scene loads. A failure at any step shows the popup that returns to
 * the first scene.
 */
using UnityEngine;
using System.Collections.Generic;
using Prime31;

/// <summary>
/// [HFBLoginBtn]
/// The Facebook login button of HFaceBookLoginPrefab: signs in, fills HFBookMng with the signed-in
/// identity and its friends, then loads the game-server login scene.
/// </summary>
public class HFBLoginBtn : MonoBehaviour
{
	void Start()
	{
		FacebookManager.sessionOpenedEvent += OnSessionOpened;
		FacebookManager.loginFailedEvent += OnLoginFailed;
		HFBookMng.I.StartService();
	}

	void OnDestroy()
	{
		// Unsubscribing stops the static events from calling into a destroyed button.
		FacebookManager.sessionOpenedEvent -= OnSessionOpened;
		FacebookManager.loginFailedEvent -= OnLoginFailed;
	}

	void OnClick()
	{
		FacebookAndroid.login();
	}

	void OnSessionOpened()
	{
		Facebook.instance.graphRequest("me", OnMe);
	}

	void OnLoginFailed(string error)
	{
		HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", new Vector3(0.0f, 0.0f, -5.0f), 1, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
	}

	void OnMe(string error, object result)
	{
		if (error != null)
		{
			OnLoginFailed(error);
			return;
		}
		Dictionary<string, object> me = (Dictionary<string, object>)result;
		HFBookMng.I.sFacebookID = (string)me["id"];
		HFBookMng.I.sFacebookName = (string)me["name"];
		HFBookMng.I.sFacebookEmail = (string)me["email"];
		Facebook.instance.graphRequest("me/friends", OnFriends);
	}

	void OnFriends(string error, object result)
	{
		if (error != null)
		{
			OnLoginFailed(error);
			return;
		}
		// Clearing first makes a repeated login rebuild the list and count instead of adding to
		// them.
		HFBookMng.I.FBFriendInfoDicList.Clear();
		HFBookMng.I.nInstalledFriendUserCnt = 0;
		foreach (Dictionary<string, object> friend in (List<object>)((Dictionary<string, object>)result)["data"])
		{
			HFriendInfo info = new HFriendInfo();
			info.sID = (string)friend["id"];
			info.sName = (string)friend["name"];
			// A friend without an "installed" entry counts as not installed.
			info.bInstalled = friend.ContainsKey("installed") && (bool)friend["installed"];
			HFBookMng.I.FBFriendInfoDicList[info.sID] = info;
			if (info.bInstalled)
				HFBookMng.I.nInstalledFriendUserCnt++;
		}
		HEtcMng.I.LoadLevelAsync("2_Login");
	}
}
