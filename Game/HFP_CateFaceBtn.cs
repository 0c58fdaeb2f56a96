using UnityEngine;
using GameCommon;

public class HFP_CateFaceBtn : MonoBehaviour {
// Ïπ¥ÌÖåÍ≥†Î¶¨_ ÌéòÏù¥Ïä§Î∂Å Ïπ¥ÌÖåÍ≥†Î¶¨
	//Í≥†Î¶¨ Î≤ÑÌäº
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
		// Clicking the category that is already open does nothing, which avoids rebuilding the
		// list.
		if(HEtcMng.I.eCommunityPopup == E_H_COMMUNITYPOPUP.E_FACEBOOKFRINDINFO)
			return;
		
		// Existing friend buttons are removed before the state changes and the new scroll view is
		// built.
		ComBtn.DestroyFriendBtns();
		HEtcMng.I.eCommunityPopup = E_H_COMMUNITYPOPUP.E_FACEBOOKFRINDINFO;
		ComBtn.CreateScrollView("HFP_CommunityPopupFaceFriendScrollView");
	}
}
