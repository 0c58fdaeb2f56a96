using UnityEngine;

public class Pop_ReceiveBtn : MonoBehaviour
{
    public string sIndex = string.Empty;

    private BoxCollider col;

	// Use this for initialization
	void Start () 
    {
        col = GetComponent<BoxCollider>();
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    void OnClick()
    {
        // The collider is disabled before sending so a second tap cannot claim the same mail
        // twice; it is never turned back on here.
        col.enabled = false;
        HEtcMng.I.MailBoxRequest.SendMailReceive(Mng.I.MeUserInfo.UserTable.user.ToString(), sIndex);
    }
}
