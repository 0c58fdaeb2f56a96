using UnityEngine;

public class HP_ExitBtn : MonoBehaviour
{
    public HMM_TopMailBoxBtn MailBoxBtnSc;

    // Use this for initialization
    void Start()
    {
        // Found by object name in Start, so the mailbox button must already exist in the scene at
        // that point.
        MailBoxBtnSc = GameObject.Find("HMM_TopMailBoxBtn").GetComponent<HMM_TopMailBoxBtn>();
    }

    // Update is called once per frame
    void Update()
    {
    }

    // 렌캐스팅.
    void OnClick()
    {
        // The notice and outbox popups are closed through the mailbox button before the mailbox
        // popup itself is destroyed.
        MailBoxBtnSc.DestroyNoticePopup();
        MailBoxBtnSc.DestroyOutBoxPopup();
        HPrefabMng.I.DestroyPrefab("HP_MailboxPopup(Clone)");
        // Sent after the popups are gone, so listeners such as the New sprite scripts refresh
        // against the current mail state.
        HEtcMng.I.SendResponseMessage("OnUpdateNewSpirteMessage");
    }
}
