using UnityEngine;

public class PPTab_0_NoticeTabOffBtn : MonoBehaviour {

    public HMM_TopMailBoxBtn HMM_TopMailBoxBtnSc;

	// Use this for initialization
	void Start () 
    {
        // Needs an object named exactly "HMM_TopMailBoxBtn" in the scene when this starts.
        HMM_TopMailBoxBtnSc = GameObject.Find("HMM_TopMailBoxBtn").GetComponent<HMM_TopMailBoxBtn>();
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    void OnClick()
    {
        // Marks notices as read on the server, then shows the notice popup.
        HEtcMng.I.MailBoxRequest.SendMailAlrimeeRead(Mng.I.MeUserInfo.UserTable.user.ToString());

        HMM_TopMailBoxBtnSc.CreateNoticePopup();
    }
}
