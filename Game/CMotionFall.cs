/*
 * Falling state: it plays "jumpdown", hides the jump button, keeps the camera on the local
 * player's object, and moves the parent down under gravity that speeds up each frame until map or
 * unit collision halts it. Enter needs cMng, which Start resolves from the same GameObject. The
 * radius and gravity it copies from cMng.cCharRoot feed Execute.
 */
using UnityEngine;

public class CMotionFall : CState {
	private Vector3		PosVec3;
	private float 		fSpeed		= 0.0f;
	private bool   		bMapCol		= false;
	private float 		fRadius 	= 0.0f;
	private float		fGravityLength	= 0.0f;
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
		if( cMng == null)
		{
			return;
		}
		if( cMng.cSpriteCtrl == null)
		{
			return;
		}
        cMng.cSpriteCtrl.PlayAnimation("jumpdown");

        PosVec3				= transform.parent.position;
		fSpeed				= cMng.cCharRoot.fSpeed;
		fRadius 			= cMng.cCharRoot.fRadius;
		bMapCol				= false;
		// Nothing in this state shows the button again; CMotionJump sets it back to true when it
		// detects ground.
		MoveButton.bJumpBtnShow = false;
		fGravityLength 		= cMng.cCharRoot.fGravity;
		// In network play the local player retargets the camera through the main camera's
		// CCameraManager and broadcasts E_KEY_FALL. AI falls are broadcast only by the master
		// client.
		if( ServerFunction.I.UseNetwork)
		{
			if(cMng.eWho == E_WHO.E_ME )
			{
				CCameraTarget.TargetGame = FindMyObject.I.MeObject;
				Camera.mainCamera.GetComponent<CCameraManager>().SetFree(false);
                ServerRPCMng.I.StateRPC(PhotonTargets.Others, cMng.transform.parent.transform.position, cMng.nCurKeyStateNum, (int)E_KEY.E_KEY_FALL, (int)cMng.eCharDir);
            }
			else if(cMng.eWho == E_WHO.E_AI)
			{
				if(PhotonNetwork.isMasterClient)
                    ServerRPCMng.I.StateRPC(PhotonTargets.Others, cMng.transform.parent.transform.position, cMng.nCurKeyStateNum, (int)E_KEY.E_KEY_FALL, (int)cMng.eCharDir, transform.parent.name);
			}
		}
		
		if( cMng.eWho == E_WHO.E_ME)
		{
			CCameraTarget.TargetGame = FindMyObject.I.MeObject;
			CCameraManager.I.SetFree( false );
		}
	}
	
	public override void Execute(float fDt)
	{	
		if( cMng == null)
		{
			return;
		}
		// While the local player is alive, the camera target is set back to
		// FindMyObject.I.MeObject with SetFree(false) on every frame.
		if(cMng.eWho == E_WHO.E_ME && cMng.bLive == true)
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
		PosVec3			= transform.parent.position;
		//----------------발판 충돌 처리
		bMapCol			= cMng.cUMCollision.CollisionUnit(PosVec3, fRadius, out PosVec3);
		// Landing on the map or touching a unit resets the fall speed to fGravity. Otherwise y
		// drops by fDt * fGravityLength before the speed is raised, so each frame moves at the
		// speed reached in the previous one.
		if(bMapCol || cMng.UnitCollision)
		{
			fGravityLength	= cMng.cCharRoot.fGravity;
		}
		else{	
			//충돌하지 않았을 경우 중력 적용.
			PosVec3.y 	-=  fDt * fGravityLength;
			fGravityLength		+=	cMng.cCharRoot.fAccel * fDt;
				
			transform.parent.position = PosVec3;
		}
	}
	
	public override void Exit()
	{
		if( cMng == null)
		{
			return;
		}
	}

	public override string GetClassName() {
		return "CMotionFall";
	}
}
