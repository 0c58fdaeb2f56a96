/*
 * Switches to the gem tab. All three tab instances are destroyed first, so only the new gem tab
 * remains, and SetGemInfo then fills it. Its animation is left as created.
 */
using UnityEngine;

public class HPC_GemOffTabBtn : MonoBehaviour 
{
    #region UnityEngine
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnClick()
    {
        HPrefabMng.I.DestroyPrefab("HPC_TabCoin(Clone)");
        HPrefabMng.I.DestroyPrefab("HPC_TabGem(Clone)");
        HPrefabMng.I.DestroyPrefab("HPC_TabTicket(Clone)");

        GameObject pPrefab = HPrefabMng.I.CreatePrefab("PopupOffset_II" , E_H_RESOURCELOAD.E_CURRENTSCENE, "HPC_TabGem");
        HEtcMng.I.SetGemInfo(pPrefab);
    }
    #endregion
}
