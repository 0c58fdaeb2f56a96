/*
 * Fills six parent slots with treasure box prefabs at start: lit boxes for the number earned and
 * unlit ones for the rest.
 */
using UnityEngine;

public class DGetItemPreviewPrefab : MonoBehaviour {

    public GameObject[] ParentObj;

    

    void Start()
    {

        for (int i = 0; i < 6; ++i)
        {
            // With TreasureBoxCount 2, slots 0 and 1 get the On prefab and slots 2 to 5 get the
            // Off one; ParentObj needs at least six entries.
            if (DAdvSceneMng.I.TreasureBoxCount > i)
            {
                HPrefabMng.I.CreatePrefab(ParentObj[i], E_H_RESOURCELOAD.E_ADVENTURESCENE, "CreateResult/DTreasureBoxOnPrefab", 0, "TreasureBoxOn" + i, string.Empty);
            }
            else
            {
                HPrefabMng.I.CreatePrefab(ParentObj[i], E_H_RESOURCELOAD.E_ADVENTURESCENE, "CreateResult/DTreasureBoxOffPrefab", 0, "TreasureBoxOff" + i, string.Empty);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
   
    }
   

}
