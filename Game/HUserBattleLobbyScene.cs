/*
 * State for the user battle room: Enter creates the room prefab under the center anchor, and Exit
 * destroys that instance by the name Unity gives it, with "(Clone)" appended.
 */
using UnityEngine;

public class HUserBattleLobbyScene : State
{
	public HUserBattleLobbyScene()
		: base()
	{
	}
	
	public override void Enter()
	{
		HPrefabMng.I.CreatePrefab("3_CenterAnchor", E_H_RESOURCELOAD.E_ROOMSCENE, "HUW_UserBattleRoomScene", -1, string.Empty, string.Empty);
	}
	
	public override void Execute(float fDt)
	{
		
		
		foreach(PhotonPlayer _plr in PhotonNetwork.playerList)
		{

		}
	}
	
	public override void Exit()
	{
		HPrefabMng.I.DestroyPrefab("HUW_UserBattleRoomScene(Clone)");		
	}
	
	public override string GetClassName()
	{
		return "HUserBattleLobbyScene";
	}
}
