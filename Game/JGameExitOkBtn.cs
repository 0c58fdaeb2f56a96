/*
 * Confirms leaving the game. A user battle leaves the Photon room and returns to the room scene.
 * Otherwise time scale is restored, BGM is lowered to 0.3 and the lobby main menu is loaded. The
 * map is reset before either load.
 */
using UnityEngine;

public class JGameExitOkBtn : MonoBehaviour 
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
		if(Mng.I.MeUserInfo.GameMode == E_J_GAMEMODE.E_J_GAMEMODE_USERBATTLE)
		{
			PhotonNetwork.LeaveRoom();
			// Sets which room scene to show once "9_Room" finishes loading.
			HEtcMng.I.eRoomScene = E_H_3_LOBBYSCENE.E_HUSERBATTLELOBBY1SCENE;
			
			GameObject.Find("SpawnMap").GetComponent<CCreateMap>().MapReset();
			HEtcMng.I.LoadLevelAsync("9_Room");
		}
		else
		{
			if(Time.timeScale != 1)
				Time.timeScale = 1;

			GameSoundManager.BGM.GetComponent<AudioSource>().volume = 0.3f;

			HEtcMng.I.eLobbyScene = E_H_3_LOBBYSCENE.E_HMAINMENUSCENE;

			GameObject.Find("SpawnMap").GetComponent<CCreateMap>().MapReset();
			HEtcMng.I.LoadLevelAsync("3_Lobby");
		}

	}
}
