using UnityEngine;
using GameCommon;
public class HFP_CateFriendBtn : MonoBehaviour {
// Ïπ¥ÌÖåÍ≥†Î¶¨_ ÏπúÍµ¨ Ïπ¥ÌÖåÍ≥†Î¶¨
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
		// Ignored when no community popup is open or the friend list is already shown.
		if(HEtcMng.I.eCommunityPopup == E_H_COMMUNITYPOPUP.E_NONE || HEtcMng.I.eCommunityPopup == E_H_COMMUNITYPOPUP.E_FRIENDINFO)
			return;
		
		HEtcMng.I.eCommunityPopup = E_H_COMMUNITYPOPUP.E_FRIENDINFO;
		ComBtn.DestoryFaceFriendBtns();
		ComBtn.CreateScrollView("HFP_CommunityPopupFriendScrollView");
	}
}
