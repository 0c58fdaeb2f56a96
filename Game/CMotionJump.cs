/*
 * Jump state: on entry it plays the jump sound and "jumpup", fixes the sideways direction from
 * eCharDir, sets the upward push JumpLength to fJump and the downward speed to fGravity. Each
 * Execute adds the upward push, plus gravity and a sideways step while airborne. It switches to
 * "jumpdown" once gravity outweighs the push. On ground contact it shows the jump button again and
 * clears the AI jump flag. Enter raises the BoxCollider center to (0, 0.1, 0) and Exit lowers it
 * to (0, -0.2, 0).
 */
using UnityEngine;

public class CMotionJump : CState {
	private Vector3		PosVec3;
	private float 		fSpeed		= 0.0f;
	private bool   		bMapCol		= false;
	private float 		fRadius 	= 0.0f;
	private	bool		bMirror		= false;
	private	float		JumpLength = 0.0f;
	private float		fGravityLength	= 0.0f;
	private bool		bJumpDownChange	= false;
	private Vector3		BoxColJumpUp = new Vector3( 0.0f, 0.1f, 0.0f );
	private Vector3		BoxColJumpDown = new Vector3( 0.0f, -0.2f, 0.0f );
	CMotionMng	cMng	= null;
	
	public void Start()
	{
		cMng = GetComponent<CMotionMng>();
		if(cMng == null) {
			return;
		}
	}
	
	public override void Enter()
	{
		GetComponent<BoxCollider>().center = BoxColJumpUp;
		
		if( cMng == null)
		{
			return;
		}
		
		GameSoundManager.PlaySound(E_SOUND_GAME.E_SOUND_JUMP);

        cMng.cSpriteCtrl.PlayAnimation("jumpup");

        PosVec3				= transform.parent.position;
		fSpeed				= cMng.cCharRoot.fSpeed;
		fRadius 			= cMng.cCharRoot.fRadius;
		bMapCol				= false;
		bJumpDownChange		= false;
		// Execute steers by bMirror alone, so the sideways direction stays as it was at entry.
		if(cMng.eCharDir == E_DIR.E_LEFT)
		{
			cMng.cSpriteCtrl.Mirror = true;
			bMirror = true;
		}
		else
		{
			cMng.cSpriteCtrl.Mirror = false;
			bMirror = false;
		}
		fGravityLength 		= cMng.cCharRoot.fGravity;
		
		JumpLength			= cMng.cCharRoot.fJump;
		
		if( ServerFunction.I.UseNetwork)
		{
			if(cMng.eWho == E_WHO.E_ME )
			{
				CCameraTarget.TargetGame = FindMyObject.I.MeObject;
				Camera.mainCamera.GetComponent<CCameraManager>().SetFree(false);
                ServerRPCMng.I.StateRPC(PhotonTargets.Others, cMng.transform.parent.transform.position, cMng.nCurKeyStateNum, (int)E_KEY.E_KEY_JUMP, (int)cMng.eCharDir);
            }
			else if(cMng.eWho == E_WHO.E_AI)
			{
				if(PhotonNetwork.isMasterClient)
                    ServerRPCMng.I.StateRPC(PhotonTargets.Others, cMng.transform.parent.transform.position, cMng.nCurKeyStateNum, (int)E_KEY.E_KEY_JUMP, (int)cMng.eCharDir, transform.parent.name);
			}
		}
		
		if( cMng.eWho == E_WHO.E_ME)
		{
			CCameraTarget.TargetGame = FindMyObject.I.MeObject;
			CCameraManager.I.SetFree(false);
		}
	}
	
	public override void Execute(float fDt)
	{	
		if( cMng.eWho == E_WHO.E_ME )
		{
			CCameraTarget.TargetGame = FindMyObject.I.MeObject;
			CCameraManager.I.SetFree( false );
		}
		
		fSpeed = cMng.cCharRoot.fSpeed;
		if( cMng == null)
		{
			return;
		}
		PosVec3			= transform.parent.position;
		//----------------발판 충돌 처리
		bMapCol			= cMng.cUMCollision.CollisionUnit(PosVec3, fRadius-10);
		
		// Example: fJump 10, fGravity 2, fAccel 4 while airborne. The push falls by 4 per second
		// and gravity rises by 4 per second, so the gap of 8 closes after about one second and
		// "jumpdown" starts, once per jump.
		if( JumpLength < fGravityLength && !bJumpDownChange  )
		{
			bJumpDownChange = true;
			cMng.cSpriteCtrl.PlayAnimation("jumpdown");
		}
		
		if(bMapCol)
		{
			fGravityLength	= cMng.cCharRoot.fGravity;
		}
		else
		{	//충돌하지 않았을 경우 중력 적용.
			// The sideways step is taken first and undone if that side's wall check or unit
			// collision reports a hit, so the unit stops at a wall but still moves vertically.
			if( bMirror)
			{
				PosVec3.x -= fDt * fSpeed;
				bool bLeftCollier = cMng.cUMCollision.CollisionUnitLeft(PosVec3, fRadius);
				if(bLeftCollier || cMng.UnitCollision)
				{
					PosVec3.x += fDt * fSpeed;
				}
			}
			else if( !bMirror)
			{
				PosVec3.x += fDt * fSpeed;
				bool bRightCollier = cMng.cUMCollision.CollisionUnitRight(PosVec3, fRadius);
				if(bRightCollier || cMng.UnitCollision)
				{
					PosVec3.x -= fDt * fSpeed;
				}
			}
			
			
			PosVec3.y 	-=  fDt * fGravityLength;
			fGravityLength		+=	cMng.cCharRoot.fAccel * fDt;
				
			transform.parent.position = PosVec3;
		}
		
		// The upward push applies even on ground contact and stops once it reaches zero or below.
		if( JumpLength > 0)
		{
			PosVec3.y 	+= JumpLength * fDt;
			transform.parent.position = PosVec3;
			JumpLength		-= cMng.cCharRoot.fAccel * fDt;
		}
		
		
		// Landing resets gravity, shows the jump button again and clears the click flag. For AI it
		// also clears AIJump, which Exit clears again.
		if( bMapCol)
		{
			fGravityLength 		= cMng.cCharRoot.fGravity;
			
			MoveButton.bJumpClick = false;
			MoveButton.bJumpBtnShow = true;
			
			if(cMng.eWho == E_WHO.E_AI)
			{
				GetComponent<CAIControlManager>().AIJump = false;
			}
		}
	}
	
	public override void Exit()
	{
		if(cMng.eWho == E_WHO.E_AI)
		{
			GetComponent<CAIControlManager>().AIJump = false;
		}
		
		GetComponent<BoxCollider>().center = BoxColJumpDown;
		
		if( cMng == null)
		{
			return;
		}
	}

	public override string GetClassName() {
		return "CMotionJump";
	}
}
