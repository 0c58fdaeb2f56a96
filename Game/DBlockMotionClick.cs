/*
 * Plays a press animation on a block. Enter snaps the sprite to half size, and Execute eases it
 * back to full size. It dips to about 87 percent at 0.15 s and returns at 0.25 s. At 0.35 s it
 * clears key 1, so the manager can fall back to the idle state.
 */
using UnityEngine;

public class DBlockMotionClick : CState {
	DBlockMotionMng cMng;
	
	public void Start()
	{
		cMng = GetComponent<DBlockMotionMng>();
		
		if (cMng == null) {
			return;		
		}

		OriginSize = cMng.BlockSprite.transform.localScale;

		ClickSize = new Vector3 (OriginSize.x / 2.0f, OriginSize.y / 2.0f, 1.0f);
		ClickSize2 = new Vector3 (OriginSize.x / 1.15f, OriginSize.y / 1.15f, 1.0f);
	}
	
	public override void Enter()
	{
		if (cMng == null) {
			return;		
		}

		decreaseTimeCheck = Time.time;

		TargetPos = OriginSize;

		cMng.BlockSprite.transform.localScale = ClickSize;
		AniIndex = 0;
	}
	
	public override void Execute(float fDt)
	{
		if (cMng == null) {
			return;		
		}

		// Each frame the Lerp by 15 * smoothDeltaTime moves a fraction of the remaining gap, so
		// the size eases toward the target rather than taking a fixed time.
		cMng.BlockSprite.transform.localScale = Vector3.Lerp (cMng.BlockSprite.transform.localScale, TargetPos, 15.0f * Time.smoothDeltaTime);
		if ( Time.time - decreaseTimeCheck >= 0.15f && AniIndex == 0) {
			TargetPos = ClickSize2;
			AniIndex = 1;
		}
		else if ( Time.time - decreaseTimeCheck >= 0.25f && AniIndex == 1) {
			TargetPos = OriginSize;
			AniIndex = 2;
		}
        else if (Time.time - decreaseTimeCheck >= decreaseTime && AniIndex == 2)
        {
            cMng.pnKeyStates[1] = 0;
			decreaseTimeCheck = 0.0f;
        }

        // If the cell check reports free space, the block moves down one row. With key 1 cleared
        // and key 2 set, the table picks the move state.
        if (!DObjectCtrlMng.I.GetIndexHaveObject(cMng.m_nYIndex, cMng.m_nXIndex))
        {
            DObjectCtrlMng.I.DBlockHaveIndex[cMng.m_nYIndex, cMng.m_nXIndex] = false;
            DObjectCtrlMng.I.DBlockHaveIndex[cMng.m_nYIndex + 1, cMng.m_nXIndex] = true;
            cMng.m_nYIndex++;
            cMng.pnKeyStates[2] = 1;
            cMng.pnKeyStates[1] = 0;
        }
    }
	
	public override void Exit()
	{
		if (cMng == null) {
			return;		
		}

		cMng.pnKeyStates[1] = 0;
		cMng.BlockSprite.transform.localScale = OriginSize;
	}

	public override string GetClassName(){
		return "DBlockMotionClick";
	}

	float decreaseTime = 0.35f;
	float decreaseTimeCheck;
	int AniIndex;
	Vector3 OriginSize;
	Vector3 ClickSize;
	Vector3 ClickSize2;
	Vector3 TargetPos;
}
