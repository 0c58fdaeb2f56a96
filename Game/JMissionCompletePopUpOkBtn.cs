/*
 * Closes the current mission-complete popup and, while completed missions remain, opens a mission
 * info popup for the next one. CompleteMissionCnt is the position in CompleteMission and goes up
 * by one on each click. With two missions, the first click moves it to 1 and shows entry 1, and
 * the next click moves it to 2 and opens nothing.
 */
using UnityEngine;

public class JMissionCompletePopUpOkBtn : MonoBehaviour {

	
	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
        
	}

    void OnClick()
    {
        HPrefabMng.I.DestroyPrefab("JCenter_Offset(MissionComplete)(Clone)");
        
        JGameDataMng.I.CompleteMissionCnt++;
        if (JGameDataMng.I.CompleteMission.Count > JGameDataMng.I.CompleteMissionCnt)
        {
            GameObject MissionPopup = null;
            MissionPopup = HPrefabMng.I.CreatePrefab("MissionInfoOffset", E_H_RESOURCELOAD.E_CURRENTSCENE, "J_MissionInfo", -1, string.Empty, string.Empty);

            MissionPopup.GetComponent<JMissionInfo>().SetInfo(JGameDataMng.I.CompleteMission[JGameDataMng.I.CompleteMissionCnt]);
        }
    }
}
