/*
 * Handles the top exit button, going back a step based on the loaded scene and the current
 * sub-scene. In '9_Room' it disconnects from Photon on the first two battle lobbies or leaves the
 * room on the battle lobby. In '10_GameRoom' it leaves the room, and OnLeftRoom or
 * OnDisconnectedFromPhoton loads the next scene. Elsewhere it sends the character choice on the
 * select screen or returns to the main menu.
 */
using UnityEngine;

public class HMM_TopExitBtn : MonoBehaviour {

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
        switch (Application.loadedLevelName)
        {
            case "9_Room" :
                // The branches compare the string from GetClassName. In '9_Room', a sub-scene not
                // named here makes the click do nothing.
                if (HMainMenuSceneMng.I.GetCurrentScene().GetClassName() == "HUserBattleLobby1Scene" ||
                    HMainMenuSceneMng.I.GetCurrentScene().GetClassName() == "HUserBattleLobby2Scene")
                    PhotonNetwork.Disconnect();
                else if (HMainMenuSceneMng.I.GetCurrentScene().GetClassName() == "HUserBattleLobbyScene")
                {
                    // When connected, the ready state and master flag are reset before leaving the
                    // room. When not connected, only the sub-scene changes.
                    if (PhotonNetwork.connected)
                    {
                        Mng.I.MeUserInfo.SetStartReady(E_STARTREADY.E_NOREADY);
                        Mng.I.MeUserInfo.SetMaster(0);
                        PhotonNetwork.LeaveRoom();
                        HMainMenuSceneMng.I.ChangeScene(E_H_3_LOBBYSCENE.E_HUSERBATTLELOBBY1SCENE, true);
                    }
                    else
                        HMainMenuSceneMng.I.ChangeScene(E_H_3_LOBBYSCENE.E_HUSERBATTLELOBBY1SCENE, true);
                }
                break;
            case "10_GameRoom":
                PhotonNetwork.LeaveRoom();
                HMainMenuSceneMng.I.ChangeScene(E_H_3_LOBBYSCENE.E_HUSERBATTLELOBBY1SCENE, true);
                break;
            default:
                // Finding HCS_SelectBtn picks the character-select path. Without it, the click
                // returns to the main menu.
                GameObject CharSelect = GameObject.Find("HCS_SelectBtn");
                HCS_SelectBtn ScriptObject = null;
                HCharSelScene SceneObject = null;
                if (CharSelect != null)
                {
                    SceneObject = HMainMenuSceneMng.I.GetCurrentScene() as HCharSelScene;
                    ScriptObject = CharSelect.GetComponent<HCS_SelectBtn>();

                    short nCurCharNum = 0;
                    // A disabled Background sprite restores the choice to the stored
                    // MeUserInfo.nCharNum. Otherwise the scene's selection is kept and stored. In
                    // both cases that number is sent to SendBasicCharacterChange.
                    if (CharSelect.transform.FindChild("Background").GetComponent<UISprite>().enabled == false)
                    {
                        SceneObject.nSelectCharNum = Mng.I.MeUserInfo.nCharNum;
                        nCurCharNum = Mng.I.MeUserInfo.nCharNum;
                    }
                    else
                    {
                        nCurCharNum = System.Convert.ToInt16(SceneObject.nSelectCharNum);
                        Mng.I.MeUserInfo.nCharNum = nCurCharNum;
                    }
                    HEtcMng.I.ShopRequest.SendBasicCharacterChange(Mng.I.MeUserInfo.UserTable.user.ToString(), nCurCharNum);
                }
                else
                {
                    HMainMenuSceneMng.I.ChangeScene(E_H_3_LOBBYSCENE.E_HMAINMENUSCENE, true);
                    break;
                }
                break;
        }
    }
    /// <summary>
    /// Photon callback after leaving a room: back to the room lobby.
    /// </summary>
    private void OnLeftRoom()
    {

        // Runs after either LeaveRoom call above, from '9_Room' or '10_GameRoom', so both land in
        // '9_Room' with the ready state and master flag reset.
        HEtcMng.I.LoadLevelAsync("9_Room");
        Mng.I.MeUserInfo.SetStartReady(E_STARTREADY.E_NOREADY);
        Mng.I.MeUserInfo.SetMaster(0);
    }
    /// <summary>
    /// Photon callback after the disconnect in the room list: back to the lobby.
    /// </summary>
    private void OnDisconnectedFromPhoton()
    {
        HEtcMng.I.LoadLevelAsync("3_Lobby");
    }
}
