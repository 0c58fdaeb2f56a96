using UnityEngine;

public class HPC_ExitBtn : MonoBehaviour 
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
        // Closes the charge popup together with any open tab.
        HPrefabMng.I.DestroyPrefab("HPC_ChargePopup(Clone)");

        HPrefabMng.I.DestroyPrefab("HPC_TabCoin(Clone)");
        HPrefabMng.I.DestroyPrefab("HPC_TabGem(Clone)");
        HPrefabMng.I.DestroyPrefab("HPC_TabTicket(Clone)");
    }
    #endregion
}
