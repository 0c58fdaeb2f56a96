/*
 * Closes the room-settings popup; the confirm button also sends the staged mode, size and map to
 * every client when the new limit still fits the current players.
 */
using UnityEngine;

public class HUWPS_ConfirmBtn : MonoBehaviour 
{
	private HUW_SettingBtn RoomInfoSetBtn;
	
	// Use this for initialization
	void Start () 
	{
		RoomInfoSetBtn = GameObject.Find("HUW_SettingBtn").GetComponent<HUW_SettingBtn>();
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	void OnClick()
	{
		if( transform.name == "HUWPS_ConfirmBtn" )
		{
			if( PhotonNetwork.playerList.Length <= RoomInfoSetBtn.nMaxPlayersInRoom )
			{
				// Only when GetMasterControl is true does the room's limit change; the RPC is sent
				// either way.
				if(ServerFunction.I.GetMasterControl())
				{
					PhotonNetwork.room.maxPlayers = RoomInfoSetBtn.nMaxPlayersInRoom;					
				}
				
				ServerRPCMng.I.ChangeMapInfoRPC(PhotonTargets.All, (int)RoomInfoSetBtn.eOneTeam, RoomInfoSetBtn.nMaxPlayersInRoom, RoomInfoSetBtn.nSelectMapNum);					
			}
		}
		
		RoomInfoSetBtn.DestroyMaps();
		HPrefabMng.I.DestroyPrefab("HUWPS_UserBattleRoomSettingPopup(Clone)");		
		HPrefabMng.I.DestroyPrefab("HUWPS_UserBattleRoomSettingInMapListScrollView(Clone)");		
	}
}
