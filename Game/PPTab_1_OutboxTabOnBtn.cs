using UnityEngine;

public class PPTab_1_OutboxTabOnBtn : MonoBehaviour {

    public HMM_TopMailBoxBtn HMM_TopMailBoxBtnSc;

	// Use this for initialization
    void Start()
    {
        HMM_TopMailBoxBtnSc = GameObject.Find("HMM_TopMailBoxBtn").GetComponent<HMM_TopMailBoxBtn>();
    }
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    void OnClick()
    {
        // Asks for the stored mail, then shows the outbox popup.
        HEtcMng.I.MailBoxRequest.SendMailStorageRead(Mng.I.MeUserInfo.UserTable.user.ToString());

        HMM_TopMailBoxBtnSc.CreateOutBoxPopup();
    }
}
