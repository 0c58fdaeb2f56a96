using UnityEngine;
using GameCommon;

public class HAdventureScene : State
{
	public HAdventureScene()
	{
	}

	public override void Enter()
	{
		//Create a donut to send the equipment state information
		HPrefabMng.I.CreateMessagePopupPrefab( string.Empty, new Vector3( 0f, 0f, -1f ), 1, -1, false, E_H_POPUPWINDOWTYPE.E_CANCEL );
	}	
	
	public override void Execute(float fDt)
	{
	}
	
	public override void Exit()
	{
		//Destroy the donut to send the equipment state information
		HPrefabMng.I.DestroyMessagePopupPrefab();
	}
	
	public override string GetClassName()
	{
		return "HAdventureScene";
	}
	
	
}
