/*
 * Idle block state. Each frame, when DObjectCtrlMng.GetIndexHaveObject returns false for the
 * block's cell, it moves the occupancy flag down one row and sets key 2, so the manager enters the
 * move state.
 */
using UnityEngine;

public class DBlockMotionNone : CState {
	DBlockMotionMng cMng;
	
	public void Start()
	{
		cMng = GetComponent<DBlockMotionMng>();
		
		if (cMng == null) {
			return;		
		}
	}
	
	public override void Enter()
	{
		if (cMng == null) {
			cMng = GetComponent<DBlockMotionMng>();
			return;		
		}
	}
	
	public override void Execute(float fDt)
	{	
		if (cMng == null) {
			return;		
		}
		
		if (!DObjectCtrlMng.I.GetIndexHaveObject (cMng.m_nYIndex, cMng.m_nXIndex))
		{
			DObjectCtrlMng.I.DBlockHaveIndex[cMng.m_nYIndex, cMng.m_nXIndex] = false;
			DObjectCtrlMng.I.DBlockHaveIndex[cMng.m_nYIndex + 1, cMng.m_nXIndex] = true;
			
			cMng.m_nYIndex ++;
			
			cMng.pnKeyStates[2] = 1;
		}

	}
	
	public override void Exit()
	{
		if (cMng == null) {
			return;		
		}
		

	}
	
	public override string GetClassName(){
		return "DBlockMotionNone";
	}
}
