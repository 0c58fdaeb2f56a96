/*
 * Journal tab button: a click destroys all three mission tab scroll views by clone name, then
 * creates the journal view under PopupOffset_II, so only one tab list exists.
 */
using UnityEngine;

public class HMPJ_JournalOffTabBtn : MonoBehaviour
{
	void Start ()
	{

	}

	void Update ()
	{
	
	}
	
	void OnClick()
	{
		HPrefabMng.I.DestroyPrefab ( "HMPJ_TabJournalMissionScrollView(Clone)" );
		HPrefabMng.I.DestroyPrefab ( "HMPW_TabWeeklyMissionScrollView(Clone)" );
		HPrefabMng.I.DestroyPrefab ( "HMPD_TabDailyMissionScrollView(Clone)" );

		HPrefabMng.I.CreatePrefab ( "PopupOffset_II", E_H_RESOURCELOAD.E_CURRENTSCENE, "HMPJ_TabJournalMissionScrollView", -1, string.Empty, string.Empty );
	}
}
