/*
 * Starts a user battle in two server steps, then connects to Photon. OnClick sends the
 * battle-connect and slot-acc requests and sets bCheck. On slot-acc success the slot-skill request
 * goes out and bCheck2 takes over. On slot-skill success the game switches to user-battle mode and
 * connects. Once Photon reports the lobby joined, the player info is stored and '9_Room' loads.
 */
using UnityEngine;

public class HMM_CustomBtn : MonoBehaviour
{
    /// <summary>
    /// bCheck guards the slot-acc replies and bCheck2 the slot-skill replies. Each flag is cleared
    /// in the handler that consumes it, so a repeated reply is ignored.
    /// </summary>
    bool bCheck = false;
    bool bCheck2 = false;
    void Start()
    {
    }
    void Update()
    {
    }
    void OnClick()
    {
        HEtcMng.I.UserBattleRequest.SendUserBattleConnect(Mng.I.MeUserInfo.UserTable.user.ToString());
        HEtcMng.I.UserRequest.SendSlotAcc(Mng.I.MeUserInfo.UserTable.user.ToString());
        bCheck = true;
    }
    private void OnSlotAccSuccess()
    {
        if (bCheck)
        {
            HEtcMng.I.UserRequest.SendSlotSkill(Mng.I.MeUserInfo.UserTable.user.ToString());
            bCheck = false;
            bCheck2 = true;
        }
    }
    private void OnSlotAccFail()
    {
        if (bCheck)
        {
            bCheck = false;
            HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0.0f, 0.0f, -5.0f), 26, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
            HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnSlotAccFail() [HMM_CustomBtn.cs]");
        }
    }
    private void OnSlotAccError()
    {
        if (bCheck)
        {
            bCheck = false;
            HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", new Vector3(0.0f, 0.0f, -5.0f), 1, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
        }
    }
    private void OnSlotSkillSuccess()
    {
        if (bCheck2)
        {
            bCheck2 = false;
            // The connection is made only when Photon isn't already connected. The game mode and
            // network flag are set just before it starts.
            if (!PhotonNetwork.connected)
            {
                Mng.I.MeUserInfo.GameMode = E_J_GAMEMODE.E_J_GAMEMODE_USERBATTLE;
                ServerFunction.I.UseNetwork = true;
                // '1.0' is the game version string given to Photon, which keeps clients with
                // different version strings apart.
                PhotonNetwork.ConnectUsingSettings("1.0");
            }
        }
    }
    /// <summary>
    /// Photon callback once connected and in the lobby: the player's properties go up, then the
    /// room lobby opens.
    /// </summary>
    private void OnJoinedLobby()
    {
        Mng.I.SetMePlayerInfoInHashTable();
        HEtcMng.I.LoadLevelAsync("9_Room");
    }
    private void OnSlotSkillFail()
    {
        if (bCheck2)
        {
            bCheck2 = false;
            HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0.0f, 0.0f, -5.0f), 26, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
            HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnSlotSkillFail() [HMM_CustomBtn.cs]");
        }
    }
    private void OnSlotSkillError()
    {
        if (bCheck2)
        {
            bCheck2 = false;
            HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", new Vector3(0.0f, 0.0f, -5.0f), 1, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
        }
    }
}
