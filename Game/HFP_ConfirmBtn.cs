/*
 * Sends a Facebook app request to the selected friend and handles both the dialog result and the
 * server's invite result. A completed dialog reports the invite to the server. On server success,
 * the friend's button is marked as invited, a flag is stored in PlayerPrefs and the popup closes;
 * failures show a message popup and also close it.
 */
using UnityEngine;
using System.Collections.Generic;
using GameCommon;

public class HFP_ConfirmBtn : MonoBehaviour {
	
	/// <summary>
	/// Subscribing in OnEnable and unsubscribing in OnDisable stops the static events from reaching
	/// this object once it is disabled or destroyed.
	/// </summary>
	void OnEnable()
	{
		//Ï¥àÎåÄÌïòÍ∏∞ ÏíÅÏóÖ nullÏù¥ ÏïÑÎãàÎ©¥ Ï¥àÎåÄÌïòÍ∏∞ Îç∏Î¶¨Í≤åÏù¥Ìä∏ ÏÑ±Í≥µÍ≥º Ïã§Ìå®Î•º Ï≤òÎ¶¨Ìï† Ìï®Ïàò Îì±Î°ù
		FacebookManager.dialogCompletedWithUrlEvent += dialogCompletedEvent;
		FacebookManager.dialogFailedEvent += dialogFailedEvent;
	}
	
	void OnDisable()
	{
		//Ï¥àÎåÄÌïòÍ∏∞ ÏíÅÏóÖ nullÏù¥ ÏïÑÎãàÎ©¥ Ï¥àÎåÄÌïòÍ∏∞ Îç∏Î¶¨Í≤åÏù¥Ìä∏ ÏÑ±Í≥µÍ≥º Ïã§Ìå®Î•º Ï≤òÎ¶¨Ìï† Ìï®ÏàòÎ•º Ï†úÍ±∞
		FacebookManager.dialogCompletedWithUrlEvent -= dialogCompletedEvent;
		FacebookManager.dialogFailedEvent -= dialogFailedEvent;
	}
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {		
	}
	
	void OnClick()
	{	
		Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("title", "ShootingFesta");
		// The message text comes from the configured text list, and the only recipient is the
		// selected ID.
		dic.Add("message", HConfigMng.I.EtcTextList[94]);
		dic.Add("to", HEtcMng.I.sCurrentSelFaceBookID);
				
        FacebookAndroid.showDialog("apprequests", dic);	// arg : App Requests or Sending messages through Wall posts
		dic.Clear();
		dic=null;
	}
	
	//Ï¥àÎåÄÌïòÍ∏∞ Ìï®Ïàò ÏÑ±Í≥µÏãú
	void dialogCompletedEvent(string url)
	{
		// The name is looked up again from the selected ID, so that ID must still be set when the
		// dialog returns.
		string sName = HFBookMng.I.FBFriendInfoDicList[HEtcMng.I.sCurrentSelFaceBookID].sName;
		
		Debug.Log("dialogCompletedEvent <----------------------- devuser :"+url);
		
		//ÏÑ±Í≥µÏãú Ï†ÑÏÜ°(Ï¥àÎåÄ ÎπàÎèÑÏàòÎ•º ÏÑúÎ≤ÑÏóê Í¥ÄÎ¶¨ Ìï¥Ïïº ÌïúÎã§.)
		HEtcMng.I.FriendRequest.SendFriendInviteTicket(Mng.I.MeUserInfo.UserTable.user.ToString(), sName);
	}

	void dialogFailedEvent(string error)
	{
		Debug.Log("dialogFailedEvent <----------------------- devuser :"+error);
		
		//ÏúÑÎ®∏ + ÌåùÏóÖ
  		HPrefabMng.I.CreateMessagePopupPrefab(
										"HCommon_Exit3Btn",
										new Vector3(0,0,-5),
										62,
										-1, 
										false, 
										E_H_POPUPWINDOWTYPE.E_OK);
		
		HPrefabMng.I.DestroyPrefab(this.transform.parent.parent.name);
	}
	
	void OnFriendInviteSuccess()
	{
		// The friend button is found by the ID plus "(Clone)", the same name HFP_FaceFriendBtn
		// derives its ID from. If the button is gone, only the popup and flag steps run.
		GameObject Gam = GameObject.Find(HEtcMng.I.sCurrentSelFaceBookID+"(Clone)");
		
		if(Gam != null)
		{
			HFP_FaceFriendBtn FriendBtn = Gam.transform.GetComponent<HFP_FaceFriendBtn>();
			Gam.collider.enabled = false;
			FriendBtn.HFP_InviteCheckBackSprite.enabled = true;
			FriendBtn.HFP_InviteCheckSprite.enabled = true;			
		}

		Debug.Log("OnFriendInviteSuccess() [HFP_ConfirmBtn.cs]");
		
		HPrefabMng.I.DestroyPrefab(this.transform.parent.parent.name);
		
		//Ï¥àÎåÄ ÌÅ¥Î¶≠Ìïú ÏπúÍµ¨ Ïóê ÎåÄÌïú Ï†ïÎ≥¥Î•º Ï†ÄÏû•Ìïú Ïù¥ÎØ∏ÏßÄ ÌåùÏóÖÏùò Í∫ºÍ∏∞ Îé¥Í∏∞
		PlayerPrefs.SetString(HEtcMng.I.sCurrentSelFaceBookID,"invite");
		HPrefabMng.I.CreateMessagePopupPrefab(
										"HCommon_Exit3Btn",
										new Vector3(0,0,-5),
										61,
										-1, 
										false, 
										E_H_POPUPWINDOWTYPE.E_OK);
	}
	
	//Ï¥àÎåÄÌïòÍ∏∞ Ïã§Ìå®
	void OnFriendInviteSendFail()
	{
		Debug.Log("OnFriendInviteSendFail() [HFP_ConfirmBtn.cs]");
		
		HPrefabMng.I.CreateMessagePopupPrefab(
										"HCommon_Exit3Btn",
										new Vector3(0,0,-5),
										37,
										38, 
										false, 
										E_H_POPUPWINDOWTYPE.E_OK);		
		
		
		HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(),
													"OnFriendInviteSendFail() [HFP_ConfirmBtn.cs]");
				
		HPrefabMng.I.DestroyPrefab(this.transform.parent.parent.name);
	}
	
	void OnFriendInviteSendError()
	{
		Debug.Log("OnFriendInviteSendError() [HFP_ConfirmBtn.cs]");
		
		HPrefabMng.I.CreateMessagePopupPrefab(
										"HGotoFirstScene",
										new Vector3(0,0,-5),
										1,
										27, 
										false, 
										E_H_POPUPWINDOWTYPE.E_OK);
		
		HPrefabMng.I.DestroyPrefab(this.transform.parent.parent.name);
	}	
}
