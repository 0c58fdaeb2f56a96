/*
 * Battle button that requests the battle ranking. When the success message arrives, it switches to
 * battle mode and changes to the first battle-ready lobby scene. bCheck is set on click and
 * cleared by whichever handler runs first, so only the reply to this button's own request is acted
 * on.
 */
using UnityEngine;

public class HMM_BattleBtn : MonoBehaviour
{
	private bool bCheck;
	
	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
	}
	
	////////////////////////////////////////////////////////////////////////////////////////////
	// call back function
	////////////////////////////////////////////////////////////////////////////////////////////
	
	private void OnClick()
	{
		HEtcMng.I.BattleRequest.SendBattleRanking(Mng.I.MeUserInfo.UserTable.user.ToString());
		// Marks a request as outstanding for the handlers below.
		bCheck = true;
	}
	
	
	////////////////////////////////////////////////////////////////////////////////////////////
	// handle messages
	////////////////////////////////////////////////////////////////////////////////////////////
	private void OnBattleGameRankingSuccess()
	{
		if (bCheck)
		{
			// Battle mode is set and UseNetwork turned off before the scene change.
			Mng.I.MeUserInfo.GameMode = E_J_GAMEMODE.E_J_GAMEMODE_BATTLE;
			ServerFunction.I.UseNetwork = false;
			
			HMainMenuSceneMng.I.ChangeScene(E_H_3_LOBBYSCENE.E_HBATTLEREADY1SCENE, true);
			
			bCheck = false;
		}
	}
	
	
	private void OnBattleGameRankingFail()
	{
		if (bCheck)
		{
			// Cleared before the popup and log, so a repeated message does nothing.
			bCheck = false;
			HPrefabMng.I.CreateMessagePopupPrefab(
													"HCommon_Exit3Btn",
													new Vector3(0,0,-5),
													(int)E_H_INFOMESSAGE_LINE.E_INFOMESSAGE_LINE_26_SYSTEMERROR,
													(int)E_H_INFOMESSAGE_LINE.E_INFOMESSAGE_LINE_27_RESTART,
													false,
													E_H_POPUPWINDOWTYPE.E_OK );
			HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnBattleGameRankingSendFail() [HMM_BattleBtn.cs]");
		}
	}
	
	/// <summary>
	/// Error uses the HGotoFirstScene popup with server-not-responding and restart messages, and
	/// sends no failure log.
	/// </summary>
	private void OnBattleGameRankingError()
	{
		if (bCheck)
		{
			bCheck = false;
			HPrefabMng.I.CreateMessagePopupPrefab(
													"HGotoFirstScene",
													new Vector3(0,0,-5),
													(int)E_H_INFOMESSAGE_LINE.E_INFOMESSAGE_LINE_01_SERVERNOTRESPONSING,
													(int)E_H_INFOMESSAGE_LINE.E_INFOMESSAGE_LINE_27_RESTART,
													false,
													E_H_POPUPWINDOWTYPE.E_OK );
		}
	}
	
}
