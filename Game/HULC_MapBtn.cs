/*
 * Picks a map from the button's own name and sends it to the settings popup when that popup
 * exists, otherwise to the shared room info of the lobby scene.
 */
using UnityEngine;

public class HULC_MapBtn : MonoBehaviour 
{
	public UIDragCamera DragCam;
	public UILabel MapNameLabel;
	public UISprite MapSprite;
	public UISprite MapSelSprite;
	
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

		// The map number is the single digit at index 3, so a name whose fourth character is 2
		// selects map 2.
		int MapNum = int.Parse(transform.name.Substring(3,1));
		
		
		GameObject Popup = GameObject.Find("HUWPS_UserBattleRoomSettingPopup(Clone)");
		if( Popup )
		{
			HUW_SettingBtn RoomInfoSetBtn = GameObject.Find("HUW_SettingBtn").GetComponent<HUW_SettingBtn>();
			
			RoomInfoSetBtn.nSelectMapNum = MapNum;
			RoomInfoSetBtn.UpdateMapSelectSprite(false);
		}
		else
		{
			HUserBattleLobby2Scene stage = HMainMenuSceneMng.I.GetCurrentScene() as HUserBattleLobby2Scene;
			
			Mng.I.MeUserInfo.cRoomInfo.nMapNum = MapNum; 	
			stage.UpdateMapSelectSprite();			
		}
	}
}
