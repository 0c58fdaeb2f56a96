/*
 * Death state: plays "die", copies radius and gravity from cMng.cCharRoot, and reports E_KEY_DIE
 * in network play under the same owner rules as the other motion states. Each Execute then lets
 * the body fall until it meets the map.
 */
using UnityEngine;


public class CMotionDie : CState {
	Vector3	PosVec3;
	float 	fSpeed		= 0.0f;
	bool    bMapCol		= false;
	float 	fRadius 	= 0.0f;
	float	fGravityLength	= 0.0f;
	CMotionMng	cMng	= null;
	public void Start() {
		cMng = GetComponent<CMotionMng>();
		if(cMng == null) {
			return;
		}
	}

	public override void Enter() {
		if( cMng == null)
		{
			return;
		}

        cMng.cSpriteCtrl.PlayAnimation("die");

		PosVec3 = transform.parent.position;
		fSpeed  = cMng.cCharRoot.fSpeed;
		fRadius = cMng.cCharRoot.fRadius;
		bMapCol = false;
		fGravityLength = cMng.cCharRoot.fGravity;

		if (ServerFunction.I.UseNetwork)
		{
			if (cMng.eWho == E_WHO.E_ME)
			{
                ServerRPCMng.I.StateRPC(PhotonTargets.Others, cMng.transform.parent.transform.position, cMng.nCurKeyStateNum, (int)E_KEY.E_KEY_DIE, (int)cMng.eCharDir);
			}
			else if (cMng.eWho == E_WHO.E_AI)
			{
				if (PhotonNetwork.isMasterClient)
                    ServerRPCMng.I.StateRPC(PhotonTargets.Others, cMng.transform.parent.transform.position, cMng.nCurKeyStateNum, (int)E_KEY.E_KEY_DIE, (int)cMng.eCharDir, transform.parent.name);
			}
		}
	}
	
	public override void Execute(float fDt) {
		// Once cMng.bLive is false, the unit and aim colliders are switched off on every Execute
		// call.
		if( false == cMng.bLive)
		{
			cMng.UnitCollider.enabled = false;
			cMng.AimCollider.enabled = false;
		}
		fSpeed = cMng.cCharRoot.fSpeed;
		if( cMng == null)
		{
			return;
		}
		PosVec3			= transform.parent.position;
		//----------------발판 충돌 처리
		bMapCol 		= cMng.cUMCollision.CollisionUnit(PosVec3, fRadius, out PosVec3);
		// Only map collision stops the drop here, because cMng.UnitCollision is not checked, so
		// touching another unit does not halt it. fGravityLength is also left unchanged on
		// contact, so a later drop goes on at the speed already reached.
		if(!bMapCol) {	//충돌하지 않았을 경우 중력 적용.
			PosVec3.y 	-=  fDt * fGravityLength;
			fGravityLength		+=	cMng.cCharRoot.fAccel * fDt;
			 transform.parent.position = PosVec3;
		}
	}
	
	public override void Exit() {
		if( cMng == null)
		{
			return;
		}
	}

	public override string GetClassName() {
		return "CMotionDie";
	}
}
