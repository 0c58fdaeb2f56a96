/*
 * Runs a character's shooting state. Enter picks the shot or special-shot animation, caches the
 * root's radius and gravity and, with networking on, sends state 5 to other clients. Execute keeps
 * the parent on the map, makes it fall with growing gravity when nothing is hit, and hands over to
 * DIE once the character dies. Exit clears key slot 5.
 */
using UnityEngine;

/*
* 슈팅 상태 구현 클래스
* 위치를 저장
* 스피드를 저장
* 레이어 충돌체크
*/

public class CMotionShot : CState
{
	private Vector3		PosVec3;
	private float		fSpeed;
	private bool        bMapCol;
    private float       fRadius;
	private float		fGravityLength;
	private CMotionMng	cMng   = null;

	public void	Start ()
	{
		cMng = GetComponent<CMotionMng>();
		
		if( cMng == null )
			return;
	}

    public override void Enter()
	{
        if( cMng == null )
			return;

		if( cMng.bSpecialClick == false )
			cMng.cSpriteCtrl.PlayAnimation("shot");
        else if( cMng.bSpecialClick == true )
            cMng.cSpriteCtrl.PlayAnimation("sp_shot");

        PosVec3  = transform.parent.position;
        fSpeed = cMng.cCharRoot.fSpeed;
        fRadius = cMng.cCharRoot.fRadius;
        bMapCol = false;
        fGravityLength = cMng.cCharRoot.fGravity;

        // 네트워크로 캐릭터 동기화, 캐릭터 상태가 변했을때 변한 값들을 넘겨줌
        if (ServerFunction.I.UseNetwork)
        {
            if (cMng.eWho == E_WHO.E_PLAYER)
                ServerRPCMng.I.StateRPC(PhotonTargets.Others, transform.parent.transform.position, cMng.nCurKeyStateNum, 5, (int)cMng.eCharDir);
            else if (cMng.eWho == E_WHO.E_AI && PhotonNetwork.isMasterClient)
                ServerRPCMng.I.StateRPC(PhotonTargets.Others, transform.parent.transform.position, cMng.nCurKeyStateNum, 5, (int)cMng.eCharDir, transform.parent.name);
        }
	}

	public override void Execute( float fDt )
	{
		if( cMng == null )
			return;

        fSpeed   = cMng.cCharRoot.fSpeed;

        PosVec3 = transform.parent.position;

		// CollisionUnit returns whether the map was hit and writes the corrected position back
		// into PosVec3 through the out parameter.
		bMapCol = cMng.cUMCollision.CollisionUnit( PosVec3, fRadius, out PosVec3 );

        // 충돌 체크 및 중력 적용
        if (bMapCol || cMng.UnitCollision)
        {
            // On ground or touching a unit, the fall speed resets to the base gravity, so the next
            // fall starts slow again.
            fGravityLength = cMng.cCharRoot.fGravity;
        }
        else
        {
            // The drop uses the speed before it grows. For example, with gravity 2, accel 10 and
            // dt 0.1, it drops 0.2 and the speed becomes 3.
            PosVec3.y -= fDt * fGravityLength;
            fGravityLength += cMng.cCharRoot.fAccel * fDt;
            transform.parent.position = PosVec3;
        }

        if (cMng.cSpriteCtrl.IsPlayingAnimation())
            cMng.pnKeyStates[5] = 0;

		if( !cMng.bLive )
		{
			// The death check comes after movement, so this frame's position is still applied.
			cMng.ChangeState( ref cMng.pcStates[(int)STATETYPE.DIE], (int)STATETYPE.DIE );
			return;
		}
	}

    public override void Exit()
	{
		if( cMng == null )
			return;

		if( cMng.GameMode == E_TT.E_TIME )
			cMng.bShot = false;
		
		cMng.pnKeyStates[5] = 0;
	}

    public override string GetClassName()
    {
        return "CMotionShot";
    }
}
