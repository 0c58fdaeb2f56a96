/*
 * Joins the room named in sRoomName when clicked, after scanning the current room list and showing
 * a popup instead if that room is closed or full.
 */
using UnityEngine;

public class HULJ_RoomBtn : MonoBehaviour 
{
	public UISprite UIMapSprite;
	public UILabel UIRoomModeLabel;
	public UILabel UIRoomNumLabel;
	public UILabel UIRoomPeopleCnt;
	public UILabel UIRoomStatusLabel;
	public string sRoomName;
	public UIDragCamera DragCam;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void OnClick()
	{
		
		// A room missing from the list is not blocked here and still reaches the join call.
		foreach( RoomInfo roomInfo in PhotonNetwork.GetRoomList()) 
		{
			if( roomInfo.name == sRoomName )
			{
				if(!roomInfo.open)
				{
					// 이미 게임 중입니다. 메시지 출력 
					HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn",new Vector3(0.0f,0.0f,-5.0f),58,-1,false,E_H_POPUPWINDOWTYPE.E_OK);
					
					return;
				}
				else if(roomInfo.maxPlayers == roomInfo.playerCount)
				{
					// 방이 꽉 찼습니다. 메시지 출력 
					HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn",new Vector3(0.0f,0.0f,-5.0f),57,-1,false,E_H_POPUPWINDOWTYPE.E_OK);
					
					return;
				}
			}
		}		
		// An empty name returns before joining, but only after the list scan.
		if(sRoomName.Length == 0)
		{
			return;
		}
		string realRoomName = sRoomName;
		PhotonNetwork.JoinRoom(realRoomName);
	}
}
