/*
 * State that, on Enter, sends UserTable.user as a string through SendSlotSkill; Execute and Exit
 * do nothing.
 */
using UnityEngine;
using GameCommon;

public class HLoadingScene : State {

	public override void Enter()
	{
		HEtcMng.I.UserRequest.SendSlotSkill(Mng.I.MeUserInfo.UserTable.user.ToString());
	}

	public override void Execute(float fDt)
	{
	}

	public override void Exit()
	{
	}

	public override string GetClassName()
	{
		return "HLoadingScene";
	}
}
