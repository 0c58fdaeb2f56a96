/*
 * Selects team mode: the button named HUWPS_GMTeamBtn stages it on the settings button and
 * refreshes with false; any other copy writes the shared room info and refreshes the lobby scene.
 */
using UnityEngine;

public class HULC_GMTeamBtn : MonoBehaviour 
{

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
		if( transform.name == "HUWPS_GMTeamBtn" )
		{
			HUW_SettingBtn RoomInfoSetBtn = GameObject.Find("HUW_SettingBtn").GetComponent<HUW_SettingBtn>();
			
			RoomInfoSetBtn.eOneTeam = E_OT.E_TEAMPLAY;
			RoomInfoSetBtn.UpdateGameModeSelSprite(false);			
		}
		else
		{
			HUserBattleLobby2Scene stage = HMainMenuSceneMng.I.GetCurrentScene() as HUserBattleLobby2Scene;
			
			Mng.I.MeUserInfo.cRoomInfo.eOneTeam = E_OT.E_TEAMPLAY; 	
			stage.UpdateGameModeSelSprite();
		}	
	}
}
