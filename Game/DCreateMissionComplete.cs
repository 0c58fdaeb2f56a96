using UnityEngine;

public class DCreateMissionComplete : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
    {
        GameObject pMissionInfo = null;

        pMissionInfo = HPrefabMng.I.CreatePrefab("MissionInfoOffset", E_H_RESOURCELOAD.E_ADVENTURESCENE, "CreateResult/D_MissionInfo");

        // Shows the entry at the current MissionDataCount. The OK button then advances through the
        // rest.
        pMissionInfo.GetComponent<DMissionInfo>().SetInfo(DTakeItem.MissionData[DTakeItem.MissionDataCount]);
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
}
