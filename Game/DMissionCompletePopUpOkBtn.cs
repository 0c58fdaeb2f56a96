/*
 * Closes the mission-complete popup, advances DTakeItem.MissionDataCount and shows the next
 * mission's info panel, or the OK button once every mission has been shown.
 */
using UnityEngine;

public class DMissionCompletePopUpOkBtn : MonoBehaviour 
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
        HPrefabMng.I.DestroyPrefab("CreateResult/DCenter_Offset(MissionComplete)(Clone)");
        
        //다음 페이지 생성
        DTakeItem.MissionDataCount++;

        // With 3 missions, clicks raise the index to 1 and 2 and show those panels; the third
        // click reaches 3 and creates the button.
        if (DTakeItem.MissionData.Count > DTakeItem.MissionDataCount)
        {
            GameObject pMissionInfo = null;

            pMissionInfo = HPrefabMng.I.CreatePrefab("MissionInfoOffset", E_H_RESOURCELOAD.E_ADVENTURESCENE, "CreateResult/D_MissionInfo");

            pMissionInfo.GetComponent<DMissionInfo>().SetInfo(DTakeItem.MissionData[DTakeItem.MissionDataCount]);
        }
        else
        {
            HPrefabMng.I.CreatePrefab("11_OkBtn", E_H_RESOURCELOAD.E_ADVENTURESCENE, "CreateResult/Button", -20.0f);
        }
        //없으면 다음 단계 진행
    }
}
