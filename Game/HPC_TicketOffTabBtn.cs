using UnityEngine;

public class HPC_TicketOffTabBtn : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    // 티켓 탭으로 전환.
    void OnClick()
    {
        // All three tab prefabs are destroyed first, so exactly one tab exists after the switch,
        // whichever one was open before.
        HPrefabMng.I.DestroyPrefab("HPC_TabCoin(Clone)");
        HPrefabMng.I.DestroyPrefab("HPC_TabGem(Clone)");
        HPrefabMng.I.DestroyPrefab("HPC_TabTicket(Clone)");

        GameObject TicketTabGam = HPrefabMng.I.CreatePrefab("PopupOffset_II", E_H_RESOURCELOAD.E_CURRENTSCENE, "HPC_TabTicket");
        // The new ticket tab is filled right after creation, so it never shows unset content.
        HEtcMng.I.SetTicketInfo(TicketTabGam);
    }
}
