/*
 * Sets the room's player limit from a digit in the button's name, sending it to the settings popup
 * for HUWP_RmPer names and to the lobby room info otherwise.
 */
using UnityEngine;

public class HULC_RmPerBtns : MonoBehaviour 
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
		// The count is the character at index 10: HUWP_RmPer4 and HULC_RmPer4 both give 4.
		int nRoomPeopleCnt = int.Parse(transform.name.Substring(10,1));
		
		if(transform.name.Contains("HUWP_RmPer"))
		{
			HUW_SettingBtn RoomInfoSetBtn = GameObject.Find("HUW_SettingBtn").GetComponent<HUW_SettingBtn>();
			RoomInfoSetBtn.nMaxPlayersInRoom = nRoomPeopleCnt;
			RoomInfoSetBtn.UpdateGamePlayUserSelSprite(false);
		}
		else
		{		      
			HUserBattleLobby2Scene stage = HMainMenuSceneMng.I.GetCurrentScene() as HUserBattleLobby2Scene;
	        
			Mng.I.MeUserInfo.cRoomInfo.nMaxUserInRoom = nRoomPeopleCnt;	
			stage.UpdateGamePlayUserSelSprite();
		}	
	    
	}
}
