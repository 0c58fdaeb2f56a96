/*
 * Runs a row blast for one block. Enter halts block flow, touch and the game timer and dims the
 * board. Execute then reaches one column further left and right along the block's row every 0.05
 * s, marking ordinary blocks to pop. Clearing key 4 after 0.5 s lets DBlockMotionMng leave this
 * state. Exit scores the hits, sends the block back to the top of its column with a random type,
 * and restores flow and the timer.
 */
using UnityEngine;

public class DBlockMotionBomb : CState {
	DBlockMotionMng cMng;

	public void Start()
	{
		cMng = GetComponent<DBlockMotionMng>();
		
		if (cMng == null) {
			return;		
		}
		
		vPos = Vector3.zero;
	}
	
	public override void Enter()
	{
		if (cMng == null) {
			return;		
		}

		DObjectCtrlMng.I.bIsFlowTime = false;
		DObjectCtrlMng.I.bIsTouchTime = false;

		DGameTimer.I.Pause();

		XDistance = 0;
		BombDelayCheck = 0.0f;
		fAlpha = 1.0f;
		// Rows start at 1 and columns at 0, so rows 1 through 6 of all 7 columns get the dark
		// overlay.
		for (int i = 1; i < 7; i++) {
			for(int j =0 ; j < 7 ; j ++ ){
				DObjectCtrlMng.I.BlockObjectArray[i,j].SelectSprite.enabled = true;
				DObjectCtrlMng.I.BlockObjectArray[i,j].SelectSprite.transform.localScale = cMng.vScale;
				DObjectCtrlMng.I.BlockObjectArray[i,j].SelectSprite.spriteName = "Block_AlphaBlack1";
			}
		}
		MotionChangeDelayCheck = Time.time;

		DObjectCtrlMng.I.nObjectCount = 7;

		nObjectCount = 0;
	}
	
	public override void Execute(float fDt)
	{
		if (cMng == null) {
			return;		
		}

		float fAlphaDecresementValue = 8.0f;
		fAlpha -= fAlphaDecresementValue * Time.deltaTime;
		cMng.BlockSprite.alpha = fAlpha;
		if (Time.time - BombDelayCheck >= BombDelay) {
			// After 7 steps the blast is spent, but the timer is still refreshed, so this branch
			// returns early until key 4 is cleared.
			if (XDistance >= 7) {
				BombDelayCheck = Time.time;
				return;
			} else {
				XDistance ++;
				// The bounds checks keep both sides inside columns 0..6, and only types 0..4 are
				// hit. Example from column 2: step 1 hits 1 and 3, step 2 hits 0 and 4, step 3
				// hits only 5, and step 4 hits only 6.
				if (cMng.m_nXIndex >= XDistance) {
				    if (DObjectCtrlMng.I.BlockObjectArray [cMng.m_nYIndex, cMng.m_nXIndex - XDistance].m_nObjectIndex < 5)
				    {
						DObjectCtrlMng.I.BlockObjectArray[cMng.m_nYIndex, cMng.m_nXIndex - XDistance].pnKeyStates[3] = 1;
						DObjectCtrlMng.I.BlockObjectArray[cMng.m_nYIndex, cMng.m_nXIndex - XDistance].PangEffect = 2;
						
						++nObjectCount;
				    }
				}
			    if (7 > cMng.m_nXIndex + XDistance)
			    {
				    if (DObjectCtrlMng.I.BlockObjectArray [cMng.m_nYIndex, cMng.m_nXIndex + XDistance].m_nObjectIndex < 5)
				    {
						DObjectCtrlMng.I.BlockObjectArray[cMng.m_nYIndex, cMng.m_nXIndex + XDistance].pnKeyStates[3] = 1;
						DObjectCtrlMng.I.BlockObjectArray[cMng.m_nYIndex, cMng.m_nXIndex + XDistance].PangEffect = 2;
					
						++nObjectCount;
				    }
			    }
				BombDelayCheck = Time.time;
				DAdvSceneMng.I.WaveAnimation.Play();
			}
		}

		// Clearing key 4 after 0.5 s lets the state table leave this state. At one step per 0.05
		// s, the seven steps take about 0.35 s.
		if(Time.time - MotionChangeDelayCheck >= MotionChangeDelay)
		{
			cMng.pnKeyStates[4] = 0;
		}

		DObjectCtrlMng.I.m_fComboFailTimeCheck = DGameTimer.I.fTimeValue;
	}
	
	public override void Exit()
	{
		if (cMng == null) {
			return;		
		}
		
		// The score grows with the square of the hit count: 4 hits with NormalPerScore 10 give 4 *
		// 4 * 10 = 160.
		DObjectCtrlMng.I.SetScore(nObjectCount * ( nObjectCount * DObjectCtrlMng.I.NormalPerScore));
		DObjectCtrlMng.I.DBlockHaveIndex[cMng.m_nYIndex, cMng.m_nXIndex] = false;
		DObjectCtrlMng.I.SetBlockMng(0, cMng.m_nXIndex, cMng);
		// Random.Range with int bounds excludes the upper bound, so the new type is 0..4.
		cMng.SetObject(Random.Range(0, 5));
		cMng.BlockSprite.alpha = 1.0f;
		cMng.m_nYIndex = 0;
		vPos.x = DObjectCtrlMng.I.XSpawnPos[cMng.m_nXIndex];
		vPos.y = DObjectCtrlMng.I.YSpawnPos[0];
		vPos.z = -1;
		transform.localPosition = vPos;

		DObjectCtrlMng.I.bIsFlowTime = true;
		DObjectCtrlMng.I.bIsItemUse = false;
		DGameTimer.I.Resume();
		
		for (int i = 1; i < 7; i++) {
			for(int j =0 ; j < 7 ; j ++ ){
				DObjectCtrlMng.I.BlockObjectArray[i,j].SelectSprite.enabled = false;
				DObjectCtrlMng.I.BlockObjectArray[i,j].SelectSprite.transform.localScale = cMng.vScale;
				DObjectCtrlMng.I.BlockObjectArray[i,j].SelectSprite.spriteName = "Block_AlphaBlack3";
			}
		}
	}
	
	public override string GetClassName(){
		return "DBlockMotionBomb";
	}
	
	float BombDelay = 0.05f;
	float BombDelayCheck;
	
	int XDistance ;
	float fAlpha;

	float MotionChangeDelay = 0.5f;
	float MotionChangeDelayCheck;

	Vector3 vPos;

	int nObjectCount;
}
