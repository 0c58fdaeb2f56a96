/*
 * Hides the main menu, shows the battle-ready prefab on Enter and then runs the friend-button
 * step; Exit destroys that prefab and shows the menu again.
 */
using UnityEngine;
using GameCommon;

public class HBattleReady2Scene : State
{
	private HBR2_FriendBtn					 FriendBtn;
	
	public HBattleReady2Scene()
	{
	}
	
	public override void Enter()
	{
		// The menu flag is turned back on only in Exit, so each Enter must be paired with an Exit.
		HMainMenuSceneMng.I.SetMainMenuShowFlag( false );
		HPrefabMng.I.CreatePrefab( "3_CenterAnchor", E_H_RESOURCELOAD.E_CURRENTSCENE, "HBR2_BattleReady2Scene" ,-1.0f);

		//Create Friend Btn
		CreateFriendPrefab();
	}
	
	public override void Execute(float fDt)
	{
	}	
	
	public override void Exit()
	{
		HPrefabMng.I.DestroyPrefab( "HBR2_BattleReady2Scene(Clone)" );
		HMainMenuSceneMng.I.SetMainMenuShowFlag( true );
	}
	
	public override string GetClassName()
	{
		return "HBattleReady2Scene";
	}
	
	private void CreateFriendPrefab()
	{
	}
	
	private void UdpateNoFriendInfo( GameObject Obj, GameCommon.PTypes_Friend SupportFriend )
	{
	}
}
