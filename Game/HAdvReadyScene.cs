/*
 * A state whose enter, execute and exit steps are empty; it only reports its class name.
 */
using UnityEngine;

public class HAdvReadyScene : State
{
	public HAdvReadyScene()
	{
	}

	public override void Enter()
	{

	}
	
	public override void Execute(float fDt)
	{

	}
	
	public override void Exit()
	{

	}
	
	public override string GetClassName()
	{
		return "HAdvReadyScene";
	}
	
	
}
