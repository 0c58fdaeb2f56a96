using UnityEngine;

public class HULC_PubOpenBtn : MonoBehaviour 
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
        // Only the visibility choice is stored here; it takes effect when the room is created.
        Mng.I.MeUserInfo.cRoomInfo.ePublicOnOff = E_PROTECTED_PUBLIC.E_PUBLIC;
        
        HUserBattleLobby2Scene stage = HMainMenuSceneMng.I.GetCurrentScene() as HUserBattleLobby2Scene;
        stage.UpdatePublicSelSprite();        
	}
}
