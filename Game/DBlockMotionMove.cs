/*
 * Drops a block down its column. Start precomputes a landing height per row from the spawn
 * positions, and Enter registers the block at its grid cell. While flow time is on, Execute lowers
 * the block row by row until the cell check reports no space, then clears key 2. Exit then
 * schedules the controller's ContinueGame and EnableTouch calls.
 */
using UnityEngine;

public class DBlockMotionMove : CState {
	DBlockMotionMng cMng;

	// Use this for initialization
	public void Start () {
		cMng = GetComponent<DBlockMotionMng>();
		
		if(cMng == null)
		{
			return;
		}

		// Entry i holds YSpawnPos[i+1] truncated to int, so row r lands at TargetMoveYPos[r-1].
		// This state therefore needs m_nYIndex of at least 1.
		TargetMoveYPos	= new int[DObjectCtrlMng.I.YSpawnPos.Length - 1];

		for(int i = 0 ; i < TargetMoveYPos.Length ; i ++)
		{
			TargetMoveYPos[i] = (int)DObjectCtrlMng.I.YSpawnPos[i+1];
		}

		// Odd columns land 25 units higher than even ones.
		if (cMng.m_nXIndex % 2 == 1) {
			for(int i = 0 ; i < TargetMoveYPos.Length ; i ++)
			{
				TargetMoveYPos[i] += 25;
			}
		}
	}
	
	public override void Enter()
	{
		if (cMng == null) {
			return;		
		}
		
		vPos = transform.localPosition;
		
		vPos.z = -cMng.m_nYIndex;
		
		transform.name = cMng.m_nYIndex.ToString() + cMng.m_nXIndex.ToString() + "BlockObject";

		DObjectCtrlMng.I.SetBlockMng (cMng.m_nYIndex, cMng.m_nXIndex, cMng);

	}
	
	public override void Execute(float fDt)
	{
		if (cMng == null) {
			return;		
		}
		
		if (DObjectCtrlMng.I.bIsFlowTime) {
			if(DObjectCtrlMng.I.eGameState == E_D_GAMESTATE.E_D_GAMESTATE_GAMEING)
			{
				// Fall speed is in units per second. At 60 frames per second that is about 30
				// units per frame while playing and about 17 otherwise.
				vPos.y -= Time.smoothDeltaTime*1800.0f;
			}
			else
			{
				vPos.y -= Time.smoothDeltaTime*1000.0f;
			}
			if (vPos.y <= TargetMoveYPos[cMng.m_nYIndex - 1])
			{
				vPos.y = TargetMoveYPos[cMng.m_nYIndex - 1];
				
				if (!DObjectCtrlMng.I.GetIndexHaveObject (cMng.m_nYIndex, cMng.m_nXIndex))
				{
					DObjectCtrlMng.I.DBlockHaveIndex[cMng.m_nYIndex, cMng.m_nXIndex] = false;
					DObjectCtrlMng.I.DBlockHaveIndex[cMng.m_nYIndex + 1, cMng.m_nXIndex] = true;
					
					cMng.m_nYIndex ++;
					transform.name = cMng.m_nYIndex.ToString() + cMng.m_nXIndex.ToString() + "BlockObject";
					
					DObjectCtrlMng.I.SetBlockMng(cMng.m_nYIndex, cMng.m_nXIndex, cMng);
				}
				else 
				{
					cMng.pnKeyStates[2] = 0;
				}
				
			}

			transform.localPosition = vPos;
		}
	}
	
	public override void Exit()
	{
		if (cMng == null) {
			return;		
		}
		
		cMng.SelectSprite.enabled = false;

		// The IsInvoking checks mean that when many blocks land together, each call is queued at
		// most once.
		if (DObjectCtrlMng.I.eGameState == E_D_GAMESTATE.E_D_GAMESTATE_GAMEING && !DObjectCtrlMng.I.IsInvoking ("ContinueGame")) {
		DObjectCtrlMng.I.Invoke("ContinueGame", 0.5f);
		}

		if (!DObjectCtrlMng.I.IsInvoking ("EnableTouch")) {
			
			DObjectCtrlMng.I.Invoke("EnableTouch", cMng.InvokeDelay);
			
		}

	}
	
	public override string GetClassName(){
		return "DBlockMotionMove";
	}

	Vector3 vPos;
	
	int [] TargetMoveYPos;
}
