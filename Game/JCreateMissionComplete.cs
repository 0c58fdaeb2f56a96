using UnityEngine;

public class JCreateMissionComplete : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		GameObject MissionClone = null;
		MissionClone = HPrefabMng.I.CreatePrefab("MissionInfoOffset",E_H_RESOURCELOAD.E_CURRENTSCENE, "J_MissionInfo", -1);
		// CompleteMissionCnt must be a valid index into CompleteMission when this runs.
		MissionClone.GetComponent<JMissionInfo>().SetInfo(JGameDataMng.I.CompleteMission[JGameDataMng.I.CompleteMissionCnt]);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
