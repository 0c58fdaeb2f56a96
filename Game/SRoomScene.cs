using UnityEngine;

public class SRoomScene : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // Opening the room scene first asks the server to refresh this user's ticket time; the
        // replies arrive through the three handlers below.
        HEtcMng.I.UserRequest.SendTicketTimeUpdate(Mng.I.MeUserInfo.UserTable.user.ToString());
    }

    // Update is called once per frame
    void Update()
    {

    }

	void OnTicketTimeUpdateSuccess()
	{
        // The local ticket count is updated before the lobby is told, so the message carries the
        // new value.
        HEtcMng.I.CalcTicketUpdate();

		// 로비에게 메세지 보낸 후, 초기화
		HEtcMng.I.SendResponseMessage("OnSetTicketMessage", new object[0]);
	}

	void OnTicketTimeUpdateFail()
	{
		// On failure a popup is shown and the failure is logged on the server along with this
		// user's id.
		HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0.0f, 0.0f, -5.0f), 26, 27);
        HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnTicketTimeUpdateFail() [SRoomScene.cs]");
	}

	void OnTicketTimeUpdateError()
	{
        HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", new Vector3(0.0f, 0.0f, -5.0f), 1, 27);
	}
}
