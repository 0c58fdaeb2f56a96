using UnityEngine;

/// <summary>
/// Per-character combat stats. Clone makes a shallow copy, so GaugeBar and Missile stay shared with
/// the original.
/// </summary>
[System.Serializable]
public class CCharRoot {
	public	int			nSpecialFire;		// 샷 포지션의 스폐셜 샷 사용 타이밍
	public 	int			nMaxLife;			// 현재 캐릭터의 최고 체력
	public 	int			nLife;				// 현재 캐릭터의 체력
	[HideInInspector]
	public 	float		fBasicSpeed;		// 캐릭터의 기본 이동속도
	public 	float		fSpeed;				// 현재의 이동속도
	[HideInInspector]
	public 	float		fBasicJump;			// 캐릭터의 기본 점프력
	public 	float		fJump;				// 해당 능력치에 보너스 체력 적용할 때 사용	
	[HideInInspector]
	public 	float		fBasicDistancePower;// 캐릭터의 기본 거리 계산
	public 	float		fDistancePower;		// 해당 능력치에 보너스 체력 적용할 때 사용
	public 	int			nStamina;			// 사용할수 있는 이동 체력
	public 	int			nArmour;			// 방어력
	public	int			nHaveItem=3;		// 소지 아이템
	public 	float		fGravity=80f;		// 중력치
	public	float		fAccel=20f;			// 탄의 가속도
	/// <summary>
	/// This is the power base used when power builds up, 20000 by default.
	/// </summary>
	public	float		fPowerBasic=20000f;	// 파워 누적시 힘의 합살 수준
	public 	float		fRadius;			// 기본 데미지 범위
	public	float		AimDealyTime=3f;	// 활성화 되어서 몇초 후에 파괴할것인가
	
	public	StateGaugeBar	GaugeBar;		// 상태 게이지 바
	public	MissileRoot		Missile;		// 미사일
	
	public CCharRoot()
	{
		
	}
	
	public object Clone()
	{
		return this.MemberwiseClone();
	}
}
