/*
 * On click, closes the level-up popup, then opens the rank popup if a rank-up happened, or
 * otherwise the mission-complete popup when missions were completed.
 */
using UnityEngine;

public class DLevelUpPopUpOkBtn : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnClick()
	{
		HPrefabMng.I.DestroyPrefab("DCenter_Offset(LevelUp_Popup)(Clone)");
		
		if(JGameDataMng.I.RankUp == true)
		{
			HPrefabMng.I.CreatePrefab("PopupOffset_III", E_H_RESOURCELOAD.E_RESULTSCENE,"DCenter_Offset(Rank_Popup)", 0);
		}
		else if(JGameDataMng.I.RankUp == false)
		{
			if(JGameDataMng.I.CompleteMission.Count > 0)
			{
				HPrefabMng.I.CreatePrefab("PopupOffset_II", E_H_RESOURCELOAD.E_RESULTSCENE, "JCenter_Offset(MissionComplete)", 0);
			}
		}
	}
}
