using UnityEngine;

public class JRankUpPopUpOkBtn : MonoBehaviour {

	
	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
        
	}

    void OnClick()
    {
        HPrefabMng.I.DestroyPrefab("DCenter_Offset(Rank_Popup)(Clone)");


        // After the rank-up pop-up closes, the chain goes on to mission completion if any missions
        // were completed.
        if (JGameDataMng.I.CompleteMission.Count > 0)
        {
            HPrefabMng.I.CreatePrefab("PopupOffset_II", E_H_RESOURCELOAD.E_RESULTSCENE, "JCenter_Offset(MissionComplete)", 0, string.Empty, string.Empty);
        }
    }
}
