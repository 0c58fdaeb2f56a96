/*
 * Hit reaction state: on entry it spawns the damage effect prefab at the parent's position, plays
 * "hit", copies radius and gravity from cMng.cCharRoot and, in network play, reports E_KEY_DAMAGE
 * to other clients. Each Execute then drops the parent under gravity that grows every frame, until
 * map or unit collision stops it.
 */
using UnityEngine;

public class CMotionDamage : CState {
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

		const string EffPath = "5_Game/1_Prefabs/Effect/Damage";
		GameObject cObj = (GameObject)Resources.Load(EffPath, typeof(GameObject));
		Instantiate(cObj, transform.parent.position, Quaternion.identity);

		cMng.cSpriteCtrl.PlayAnimation("hit");

		PosVec3 = transform.parent.position;
		fSpeed  = cMng.cCharRoot.fSpeed;
		fRadius = cMng.cCharRoot.fRadius;
		bMapCol = false;
		fGravityLength = cMng.cCharRoot.fGravity;

		// Only the local player sends its own state; an AI's state is sent only by the master
		// client, with the parent's name added to the call.
		if (ServerFunction.I.UseNetwork)
		{
			if (cMng.eWho == E_WHO.E_ME)
			{
                ServerRPCMng.I.StateRPC(PhotonTargets.Others, cMng.transform.parent.transform.position, cMng.nCurKeyStateNum, (int)E_KEY.E_KEY_DAMAGE, (int)cMng.eCharDir);
			}
			else if (cMng.eWho == E_WHO.E_AI)
			{
				if (PhotonNetwork.isMasterClient)
                    ServerRPCMng.I.StateRPC(PhotonTargets.Others, cMng.transform.parent.transform.position, cMng.nCurKeyStateNum, (int)E_KEY.E_KEY_DAMAGE, (int)cMng.eCharDir, transform.parent.name);
			}
		}

	}
	
	public override void Execute(float fDt) {
		fSpeed = cMng.cCharRoot.fSpeed;
		if( cMng == null)
		{
			return;
		}
		PosVec3			= transform.parent.position;
		//----------------발판 충돌 처리
		bMapCol 		= cMng.cUMCollision.CollisionUnit(PosVec3, fRadius, out PosVec3);
		// Contact resets the fall speed to fGravity. In the air, y drops by fDt * fGravityLength
		// and the speed then grows by fAccel * fDt. For example, speed 2 with fDt 0.1 and fAccel 4
		// moves 0.2 down and the speed becomes 2.4.
		if(bMapCol || cMng.UnitCollision) {
			fGravityLength = cMng.cCharRoot.fGravity;
		} else {	//충돌하지 않았을 경우 중력 적용.
			PosVec3.y 	-=  fDt * fGravityLength;
			fGravityLength		+=	cMng.cCharRoot.fAccel * fDt;
			 transform.parent.position = PosVec3;
		}

		// While IsPlayingAnimation returns true, the damage entry of pnKeyStates is zeroed on
		// every call.
		if (cMng.cSpriteCtrl.IsPlayingAnimation())
			cMng.pnKeyStates[(int)E_KEY.E_KEY_DAMAGE] = 0;
	}
	
	public override void Exit() {
		if( cMng == null)
		{
			return;
		}
	}

	public override string GetClassName() {
		return "CMotionDamage";
	}
}
