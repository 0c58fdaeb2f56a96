/*
 * Switches the mission popup to the daily tab by destroying any open journal, weekly or daily
 * scroll view and creating a fresh daily one.
 */
using UnityEngine;

public class HMPD_DailyOffTabBtn : MonoBehaviour {

	// Use this for initialization
	//===============================================
	void Start () {
	
	}
	
	// Update is called once per frame
	//===============================================
	void Update () {
	
	}

	// OnClick()
	//===============================================
	void OnClick()
	{
		HPrefabMng.I.DestroyPrefab("HMPJ_TabJournalMissionScrollView(Clone)");
		HPrefabMng.I.DestroyPrefab("HMPW_TabWeeklyMissionScrollView(Clone)");
		// The daily view is destroyed too, so repeated clicks replace it rather than stacking
		// copies.
		HPrefabMng.I.DestroyPrefab("HMPD_TabDailyMissionScrollView(Clone)");
		GameObject ChildGameObject = HPrefabMng.I.CreatePrefab("PopupOffset_II", E_H_RESOURCELOAD.E_CURRENTSCENE, "HMPD_TabDailyMissionScrollView", -1);
		HMPD_TabDailyMissionScrollView HMPD_TabDailyMissionScrollView = ChildGameObject.GetComponent<HMPD_TabDailyMissionScrollView>();
		// Disables the Animation component on the new view so it does not play on this tab switch.
		HMPD_TabDailyMissionScrollView.PopupAniCtrl.enabled = false;
	}
}
