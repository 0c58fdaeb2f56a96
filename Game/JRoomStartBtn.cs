using UnityEngine;

/// <summary>
/// The room's start, ready and cancel button: a click does what the mode JRoomBtnMng shows. The
/// master starts once every other player is ready: the server's start call, then the RPC that
/// takes every player to the loading scene.
/// </summary>
public class JRoomStartBtn : MonoBehaviour
{
	// Set when the start is clicked (and by InitTurn); the match's GameStart clears it.
	public static bool StartClick = false;

	bool bCheck = false;

	void OnClick()
	{
		JRoomBtnMng BtnMng = FindObjectOfType(typeof(JRoomBtnMng)) as JRoomBtnMng;

		switch (BtnMng.Mode)
		{
			case E_J_ROOMBTN.E_J_ROOMBTN_START:
				{
					// Every player but the master must be ready.
					foreach (PhotonPlayer Player in PhotonNetwork.playerList)
					{
						if (Player != PhotonNetwork.player && (E_STARTREADY)(int)Player.customProperties["eStartReadyBtnState"] != E_STARTREADY.E_CLICKREADY)
							return;
					}

					StartClick = true;
					bCheck = true;
					HEtcMng.I.UserBattleRequest.SendUserBattleStart(Mng.I.MeUserInfo.UserTable.user.ToString());
				} break;
			case E_J_ROOMBTN.E_J_ROOMBTN_READY:
				Mng.I.MeUserInfo.SetStartReady(E_STARTREADY.E_CLICKREADY);
				break;
			case E_J_ROOMBTN.E_J_ROOMBTN_CANCEL:
				Mng.I.MeUserInfo.SetStartReady(E_STARTREADY.E_NOREADY);
				break;
		}
	}

	private void OnUserBattleGameStartSuccess()
	{
		if (bCheck)
		{
			bCheck = false;
			// A room in play takes no one in; the result scene and a failed start open it again.
			PhotonNetwork.room.open = false;
			ServerRPCMng.I.ChangeSceneRPC(PhotonTargets.All, 3);
		}
	}
	private void OnUserBattleGameStartFail()
	{
		if (bCheck)
		{
			bCheck = false;
			StartClick = false;
			HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0.0f, 0.0f, -5.0f), 56, -1, false, E_H_POPUPWINDOWTYPE.E_OK);
			HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnUserBattleGameStartFail() [JRoomStartBtn.cs]");
		}
	}
	private void OnUserBattleGameStartError()
	{
		if (bCheck)
		{
			bCheck = false;
			StartClick = false;
			HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", new Vector3(0.0f, 0.0f, -5.0f), 1, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
		}
	}
}
