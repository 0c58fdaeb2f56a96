/*
 * Closes the community popup. It first tears down whichever friend list the current popup mode
 * shows, then destroys the parent object by name, forces a garbage collection and unloads unused
 * assets.
 */
using UnityEngine;
using GameCommon;
using System;

public class HFP_Common_ExitBtn : MonoBehaviour {
// Ïª§ÎÆ§ÎãàÌã∞ ÌåùÏóÖÏùò Îã´Í∏∞Î≤ÑÌäº
	private HMM_BotCommunityBtn ComBtn;
	
	// Use this for initialization
	void Start () {
		ComBtn = GameObject.Find("HMM_BotCommunityBtn").GetComponent<HMM_BotCommunityBtn>();
	}

	// Update is called once per frame
	void Update () {
		
	}
	
	void OnClick()
	{
		switch(HEtcMng.I.eCommunityPopup)
		{
		case E_H_COMMUNITYPOPUP.E_FRIENDINFO:
			ComBtn.DestroyFriendBtns();
			break;
			
		case E_H_COMMUNITYPOPUP.E_FACEBOOKFRINDINFO:
			ComBtn.DestoryFaceFriendBtns();
			break;
		}
		HPrefabMng.I.DestroyPrefab(this.transform.parent.name);
		GC.Collect();
		Resources.UnloadUnusedAssets();
	}
}
