/*
 * Switches the charge popup to its coin tab. It destroys any open coin, gem or ticket tab, creates
 * a new coin tab, fills it with coin info and disables its Animation component.
 */
using UnityEngine;

public class HPC_CoinOffTabBtn : MonoBehaviour 
{
    #region UnityEngine
	
    void Start ()
    {
	}
	
	void Update ()
    {
    }

    void OnClick()
    {
        HPrefabMng.I.DestroyPrefab("HPC_TabCoin(Clone)");
        HPrefabMng.I.DestroyPrefab("HPC_TabGem(Clone)");
        HPrefabMng.I.DestroyPrefab("HPC_TabTicket(Clone)");

        GameObject pPrefab = HPrefabMng.I.CreatePrefab("PopupOffset_II" , E_H_RESOURCELOAD.E_CURRENTSCENE, "HPC_TabCoin");
        HEtcMng.I.SetCoinInfo(pPrefab);

        Animation ani = pPrefab.GetComponent<Animation>();
        ani.enabled = false;
    }
    #endregion
}
