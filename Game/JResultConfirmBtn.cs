/*
 * Leaves the result screen. Adventure mode always goes to the lobby main menu and ignores
 * SceneName and LobbyMode. Other modes load SceneName and first store LobbyMode as the lobby state
 * for "3_Lobby" or as the room state for "9_Room". Any other name is loaded without setting either
 * state.
 */
using UnityEngine;

public class JResultConfirmBtn : MonoBehaviour {

    public E_H_3_LOBBYSCENE LobbyMode;
    public string SceneName;

    void Start () 
    {
        
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    void OnClick()
    {
        if (Mng.I.MeUserInfo.GameMode == E_J_GAMEMODE.E_J_GAMEMODE_ADVENTURE)
        {
            HEtcMng.I.eLobbyScene = E_H_3_LOBBYSCENE.E_HMAINMENUSCENE;

            HEtcMng.I.LoadLevelAsync("3_Lobby");
        }
        else
        {
            if (SceneName == "3_Lobby")
            {
                HEtcMng.I.eLobbyScene = LobbyMode;
            }
            else if (SceneName == "9_Room")
            {
                HEtcMng.I.eRoomScene = LobbyMode;
            }

            HEtcMng.I.LoadLevelAsync(SceneName);
        }
    }
}
