/*
 * Selects one-player mode: the button named HUWPS_GMFFABtn stages it on the settings button and
 * refreshes with false; any other copy writes the shared room info and refreshes the lobby scene.
 */
using UnityEngine;

public class HULC_GMFFABtn : MonoBehaviour 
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
		if( transform.name == "HUWPS_GMFFABtn" )
		{
			HUW_SettingBtn RoomInfoSetBtn = GameObject.Find("HUW_SettingBtn").GetComponent<HUW_SettingBtn>();
			
			RoomInfoSetBtn.eOneTeam = E_OT.E_ONEPLAY;
			RoomInfoSetBtn.UpdateGameModeSelSprite(false);			
		}
		else
		{
			HUserBattleLobby2Scene stage = HMainMenuSceneMng.I.GetCurrentScene() as HUserBattleLobby2Scene;
			
			Mng.I.MeUserInfo.cRoomInfo.eOneTeam = E_OT.E_ONEPLAY; 	
			stage.UpdateGameModeSelSprite();
		}		
	}
}
