/*
 * Drives a computer-controlled character during its own turn by writing into the pnKeyStates array
 * of the sibling CMotionMng as if keys were pressed, and by setting CMotionAim's angle and power
 * before key 2 is released. Update acts only while ServerFunction reports master control. When the
 * turn reaches this component's parent object, InitAI picks a target with SetTarget and rolls
 * three timestamps: movement end, aim start and shot. Each frame Update compares the accumulating
 * AICheckTime against these timestamps. Between movement end and aim start the AI may trigger its
 * special or one of the three items chosen by InitItem, and CJAIMng offsets blur the final shot
 * according to eAIMode.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Difficulty levels. The value indexes CJAIMng.AI, so the order has to match that array, and
/// E_J_AI_MAX serves as the count.
/// </summary>
public enum E_J_AI
{
	E_J_AI_EASY   = 0,
	E_J_AI_NORMAL = 1,
	E_J_AI_HARD   = 2,
	E_J_AI_MAX,
};

/// <summary>
/// Movement modes drawn at random in InitAI. Only the check for ALL matters there: ALL gives the
/// turn no movement phase.
/// </summary>
enum E_J_AIMOVE
{
	E_J_AIMOVE_ALL = 0,
	E_J_AIMOVE_LEFT,
	E_J_AIMOVE_RIGHT,
	E_J_AIMOVE_MAX
};
public class CAIControlManager : MonoBehaviour 
{
	// Use this for initialization
	void Start ()
	{	
		// The turn length comes from the network timer online and from the local timer offline.
		// Only the offline path picks an item set.
		if(ServerFunction.I.UseNetwork)
		{
			AIMaxTime = PhotonTimer.gameturnseconds;
		}
		else if(!ServerFunction.I.UseNetwork)
		{
			AIMaxTime = JGameTimer.I.gameturnseconds;
			InitItem();
		}
		AITurnInit = false;
		
		Shot = false;
		
		Aim  = false;
		
		UseItem = false;
		
		UseNetxTurnItem = false;
		
		SpeicalCnt = 0;
		
		MotionMng = GetComponent<CMotionMng>();
		
		MotionAim = GetComponent<CMotionAim>();
		
		// Difficulty starts at easy. Error offsets in this class are looked up with eAIMode, not
		// with the public AIMode field.
		eAIMode = E_J_AI.E_J_AI_EASY;
		
		AIJumpCnt = 0;
	}
	
	public E_J_AI eAIMode;
	
	private CMotionMng MotionMng;
	
	private CMotionAim MotionAim;
	
	/// <summary>
	/// True once InitAI has run for the current turn. It is cleared whenever the turn belongs to
	/// another object, so this character's next turn initialises again.
	/// </summary>
	private bool AITurnInit;
	
	private GameObject TargetGame;
	
	private float AIMaxTime;
	
	/// <summary>
	/// Seconds since this turn's InitAI, counted only on frames where the acting conditions in
	/// Update hold. It is compared against AIMoveTime, AIAimTime and AIShotTime.
	/// </summary>
	private float AICheckTime;
	
	private float AIMoveTime;
	
	private float AIAimTime;
	
	private float AIShotTime;
	
	private E_J_AIMOVE AIMoveMode;
	
	private bool Shot;
	
	private bool Aim;
	
	private Vector3 PosLeft;
	
	private Vector3 PosRight;
	
	public E_J_AI AIMode;
	
	public bool IceItem;
	
	private bool UseItem;
	
	/// <summary>
	/// Set when a HEAL item is used. While it is true, the grounded branch in Update is skipped, so
	/// for the rest of the turn the AI neither aims, shoots nor moves.
	/// </summary>
	private bool UseNetxTurnItem;
	
	private bool Speical;
	
	/// <summary>
	/// Phase number of the last special use. UseCheckSpecial requires more than 3 phases since
	/// then.
	/// </summary>
	private int SpeicalCnt;
	
	public bool AIJump;
	
	public int AIJumpCnt;
	
	/// <summary>
	/// The three items for the match, filled by InitItem on the offline path. Each entry is spent
	/// once through its bUse flag.
	/// </summary>
	public CAIItem[] AIItem = new CAIItem[3];
	
	// Update is called once per frame
	void Update ()
	{
		if(ServerFunction.I.GetMasterControl())
		{
			if(TurnManager.I.GetNowTurn() == this.transform.parent.gameObject && !AITurnInit)
			{
				InitAI();
			}
			else if(TurnManager.I.GetNowTurn() != this.transform.parent.gameObject)
			{
				AITurnInit = false;
			}
			
			// A dead character has keys 5 and 8 released and key 6 held, and is forced into state
			// 6 on every frame.
			if(!MotionMng.bLive)
			{
				MotionMng.pnKeyStates[5] = 0;
				MotionMng.pnKeyStates[8] = 0;
				MotionMng.pnKeyStates[6] = 1;
				MotionMng.ChangeState(ref MotionMng.pcStates[6], 6);
			}
			
			if(TurnManager.I.GetNowTurn() != this.transform.parent.gameObject)
			{
				MotionMng.pnKeyStates[2] = 0;
			}
			
			// Keys 0, 1, 4 and 9 are released every frame, so they stay pressed only on frames
			// where the logic below sets them again. Key 3 follows AIJump.
			MotionMng.pnKeyStates[0] = 0;
			MotionMng.pnKeyStates[1] = 0;
			MotionMng.pnKeyStates[4] = 0;
			MotionMng.pnKeyStates[9] = 0;
			
			if(!AIJump)
			{
				MotionMng.pnKeyStates[3] = 0;
			}		
			else if(AIJump)
			{
				MotionMng.pnKeyStates[3] = 1;
			}
			
			
				// Acting requires three things: it is this character's turn, bSuddenApply is off
				// on the local player's motion manager, and a target exists. AICheckTime grows
				// only while all three hold.
				if(TurnManager.I.GetNowTurn() == this.transform.parent.gameObject && !FindMyObject.I.MeObject.GetComponentInChildren<CMotionMng>().bSuddenApply && TargetGame != null)
				{
					AICheckTime += Time.deltaTime;
						
					if(!AIJump)
					{
						// When CollisionUnit reports no contact at the character's radius and
						// UnitCollision is false, key 4 is held instead of running the turn logic.
						if(!MotionMng.cUMCollision.CollisionUnit(transform.parent.position,MotionMng.cCharRoot.fRadius) && !MotionMng.UnitCollision)
						{
							MotionMng.pnKeyStates[5] = 0;
							MotionMng.pnKeyStates[4] = 1;
							AIJump = false;
						}
						else if(MotionMng.cUMCollision.CollisionUnit(transform.parent.position,MotionMng.cCharRoot.fRadius) && !UseNetxTurnItem)
						{
							AIJump = false;
							
							if(UseItem == false && Speical == false)
							{							
								// The left side reduces to AIMoveTime + 0.2. Specials and items
								// are therefore considered only after movement ends and before
								// aiming; with AIMoveTime 2.0 and AIAimTime 3.1 the window is 2.2
								// s to 3.1 s.
								if(AIAimTime - (AIAimTime - (AIMoveTime + 0.2f))  < AICheckTime 
							   && AICheckTime < AIAimTime)
								{
									// A special takes precedence. Items are checked only if
									// UseCheckSpecial did not trigger.
									UseCheckSpecial();

									if(!Speical)
									UseCheckItem();
								}
							}
							
							// Pressing key 2 starts aiming, and the Aim flag limits this to one
							// press per turn.
							if(AICheckTime > AIAimTime && Aim == false)
							{
								MotionMng.pnKeyStates[2] = 1;
								
								Aim = true;
							}
											
							// Runs once per turn, guarded by Shot. Angle and power are derived
							// from the target's position, blurred by difficulty and capped at 200,
							// and facing is set before key 2 is handled.
							if(AICheckTime > AIShotTime && Aim == true && Shot == false )
							{
								float Distance = Vector3.Distance(transform.parent.position, TargetGame.transform.position);
								
								// getAngle returns (-180, 180], so adding 180 gives (0, 360]. A
								// target level to the right gives 270, level to the left 90, and
								// straight below 180. A target straight above gives 0, which no
								// band below matches, so the previous aim values stay.
								float Angle = GetTargetAngle() + 180.0f; //직선텀을 360도 변형
								
								// A target more than 200 units away horizontally gets
								// distance-dependent corrections per angle band. For example,
								// Distance 600 at Angle 270 gives fAngle 270+10+40 = 320 and
								// fDistance 60+100 = 160. Bands above 180 mirror those below by
								// adding the offsets instead of subtracting them.
								if(TargetGame.transform.position.x > transform.parent.position.x + 200.0f || TargetGame.transform.position.x < transform.parent.position.x - 200.0f)
								{
									if(Angle > 0.0f && Angle <= 45.0f)
									{
										MotionAim.fAngle = Angle - (Distance / 200.0f);
										MotionAim.fDistance = 200.0f;
									}
									else if(Angle >45.0f && Angle <= 90.0f)
									{
										MotionAim.fAngle = Angle - 10.0f - (Distance / 15.0f);
										MotionAim.fDistance = (Distance / 10.0f) + 130.0f;
									}
									else if(Angle > 90.0f && Angle <= 130.0f)
									{
										MotionAim.fAngle = Angle - 10.0f - (Distance / 15.0f);
										MotionAim.fDistance = (Distance / 10.0f) + 100.0f;
									}
									else if(Angle >130.0f && Angle <= 180.0f)
									{
										MotionAim.fAngle = Angle - 5.0f - (Distance / 80.0f);
										MotionAim.fDistance = 200.0f;
									}
									else if(Angle > 180.0f && Angle <= 230.0f)
									{
										MotionAim.fAngle = Angle + 5.0f + (Distance / 80.0f);
										MotionAim.fDistance = 200.0f;
									}
									else if(Angle > 230.0f && Angle <= 270.0f)
									{
										MotionAim.fAngle = Angle + 10.0f + (Distance / 15.0f);
										MotionAim.fDistance = (Distance / 10.0f) + 100.0f;
									}
									else if(Angle > 270.0f && Angle <= 315.0f)
									{
										MotionAim.fAngle = Angle + 10.0f + (Distance / 15.0f);
									
										MotionAim.fDistance = (Distance / 10.0f) + 130.0f;
									}
									else if(Angle > 315.0f && Angle <= 360.0f)
									{
										MotionAim.fAngle = Angle + (Distance / 200.0f);
									
										MotionAim.fDistance = 200.0f;
									}
								}
								else
								{
									// Closer targets keep full power 200. Only the angle shifts,
									// by a fixed 5 or 10 degrees, mirrored on either side of 180.
									if(Angle > 0.0f && Angle <= 45.0f)
									{
										MotionAim.fAngle = Angle;
										MotionAim.fDistance = 200.0f;
									}
									else if(Angle > 45.0f && Angle <= 130.0f)
									{
										MotionAim.fAngle = Angle - 10.0f;
										MotionAim.fDistance = 200.0f;
									}
									else if(Angle > 130.0f && Angle <= 180.0f)
									{
										MotionAim.fAngle = Angle - 5.0f;
										MotionAim.fDistance = 200.0f;
									}
									else if(Angle > 180.0f && Angle <= 230.0f)
									{
										MotionAim.fAngle = Angle + 5.0f;
										MotionAim.fDistance = 200.0f;
									}
									else if(Angle > 230.0f && Angle <= 315.0f)
									{
										MotionAim.fAngle = Angle + 10.0f;
										MotionAim.fDistance = 200.0f;
									}
									else if(Angle > 315.0f && Angle <= 360.0f)
									{
										MotionAim.fAngle = Angle;								
										MotionAim.fDistance = 200.0f;
									}
								}
								
								// Difficulty noise is added after the band formulas, so the cap
								// below also catches noise that pushes power past 200.
								MotionAim.fDistance = CJAIMng.I.GetErrorRangePower(eAIMode,MotionAim.fDistance);
								
								MotionAim.fAngle = CJAIMng.I.GetErrorRangeAngle(eAIMode,MotionAim.fAngle);
								
								if(MotionAim.fDistance > 200.0f)
								{
									MotionAim.fDistance = 200.0f;
								}
								
								// MissileUpDown, facing and sprite mirroring follow which side of
								// the parent the target is on.
								if (TargetGame.transform.position.x < transform.parent.position.x)
								{				
									MotionAim.MissileUpDown = true;	
									
									MotionMng.eCharDir = E_DIR.E_LEFT;
									
									MotionMng.cSpriteCtrl.Mirror = true;
								}
								else
								{				
									MotionAim.MissileUpDown = false;	
									
									MotionMng.eCharDir = E_DIR.E_RIGHT;
									
									MotionMng.cSpriteCtrl.Mirror = false;
								}
								
								Shot = true;
								
								
								
								// With no special pending, key 2 is released at once. With a
								// special pending, and when the motion manager reports bShot but
								// no missile created yet, the AI pauses aiming, plays the cut-in,
								// passes the printed time to SetTurnTime in 10-second rooms, and
								// runs MotionMng.Wait for 1.1 s.
								if(MotionMng.bSpecialClick == false)
								{
									MotionMng.pnKeyStates[2] = 0;
								}
								else if(MotionMng.bSpecialClick == true && MotionMng.bShot == true && MotionMng.AimPause == false && MotionMng.bCreateMissile == false)
								{	
									MotionMng.AimPause = true;
									
									ServerFunction.I.GameCutIn(MotionMng.UInfo.nCharNum);
									
									if(Mng.I.MeUserInfo.cRoomInfo.eTurnTime == E_TT.E_10SEC)
									{
										ServerFunction.I.SetTurnTime(PrintTime.I.PrintTimeText);
									}
									
									StartCoroutine( MotionMng.Wait(1.1f) );									
								}
								
								// While AimPause is set, key 2 stays held.
								if(MotionMng.AimPause == false)
								{
									MotionMng.pnKeyStates[2] = 0;
								}
							}
							
							// Movement happens only before AIMoveTime. When that is 0 (close
							// target, ALL mode or IceItem), the AI does not walk or jump.
							if(AICheckTime < AIMoveTime)
							{
								// The AI walks right with key 1 when the target is not more than
								// 200 units to the left and CollisionUnitBottomLeft reports
								// contact. It adds a jump when the right probe 40 units past the
								// radius reports contact. AIJumpCnt caps jumps at two per turn.
								if(TargetGame.transform.position.x > this.transform.position.x - 200.0f
									&& MotionMng.cUMCollision.CollisionUnitBottomLeft(transform.parent.position,MotionMng.cCharRoot.fRadius))
								{
									MotionMng.eCharDir = E_DIR.E_RIGHT;
									
									MotionMng.cSpriteCtrl.Mirror = false;
									
									MotionMng.pnKeyStates[1] = 1;
									
									if(AIJump == false && AIJumpCnt < 2
										&& MotionMng.cUMCollision.CollisionUnitRight(transform.parent.position,MotionMng.cCharRoot.fRadius + 40.0f))
									{
										MotionMng.pnKeyStates[3] = 1;
										
										AIJump = true;
										
										AIJumpCnt++;
									}								
								}
								else if(TargetGame.transform.position.x > this.transform.position.x - 200.0f
									&& !MotionMng.cUMCollision.CollisionUnitBottomLeft(transform.parent.position,MotionMng.cCharRoot.fRadius)
									&& AIJump == false && AIJumpCnt < 2
									&& MotionMng.cUMCollision.CollisionUnitBottomLeft(transform.parent.position,MotionMng.cCharRoot.fRadius + 50.0f)
									&& MotionMng.cUMCollision.CollisionUnitBottomLeft(transform.parent.position,MotionMng.cCharRoot.fRadius + 100.0f)
									&&  !MotionMng.cUMCollision.CollisionUnitLeft(transform.parent.position,MotionMng.cCharRoot.fRadius + 60.0f))
								{
									// This jump, without walking, happens when the bottom-left
									// probe misses at the radius but hits at radius +50 and +100,
									// and the left probe at +60 misses.
									MotionMng.pnKeyStates[3] = 1;
										
									AIJump = true;
										
									AIJumpCnt++;
									
									
								}							
								
								// The left check runs independently of the right one. When the
								// target is within 200 units either way and both probes hit, both
								// branches apply and the later left settings decide the facing.
								if(TargetGame.transform.position.x <= this.transform.position.x + 200.0f 
									&& MotionMng.cUMCollision.CollisionUnitBottomRight(transform.parent.position,MotionMng.cCharRoot.fRadius)	)
								{
									MotionMng.eCharDir = E_DIR.E_LEFT;
									
									MotionMng.cSpriteCtrl.Mirror = true;
									
									MotionMng.pnKeyStates[0] = 1;
									
									if(AIJump == false && AIJumpCnt < 2
										&& MotionMng.cUMCollision.CollisionUnitLeft(transform.parent.position,MotionMng.cCharRoot.fRadius + 40.0f))
									{
										MotionMng.pnKeyStates[3] = 1;
										
										AIJump = true;
										
										AIJumpCnt++;
									}								
								}
							}							
						}
					}
				}	
		}
	}
	
	////////////////////////////////////////
	////
	//// 명  칭 : InitAI
	//// 기  능 : AI 초기화
	////
	//// 기  타 : AI 모드별 오차범위 설정, 공격명중범위 거리 설정, 공격 시 딜레이 시간 설정
	//////////////////////////////////////
	public void InitAI()
	{
		// Runs once per turn from Update. It clears every per-turn flag, including the motion
		// manager's UseItem, before a new target is chosen.
		MotionMng.UseItem = false;
		
		AICheckTime = 0.0f;
		
		AITurnInit = true;
		
		Shot = false;
		
		Aim  = false;
		
		UseItem = false;
		
		Speical = false;
		
		UseNetxTurnItem = false;
		
		AIJumpCnt = 0;
		
		// SetTarget can return null. The timestamps then keep last turn's values, and Update does
		// nothing this turn because it requires a target.
		TargetGame = SetTarget();
		
		AIMoveTime = 0.0f;
		
		if(TargetGame != null)
		{
			// Only a target more than 200 units away horizontally can give a movement phase. Even
			// then, only two of the three move modes do, each lasting 1 to 3 seconds.
			if(Mathf.Abs(TargetGame.transform.position.x - this.transform.position.x) > 200.0f)
			{
				AIMoveMode = (E_J_AIMOVE)Random.Range(0,(int)E_J_AIMOVE.E_J_AIMOVE_MAX);
				
				if(AIMoveMode != E_J_AIMOVE.E_J_AIMOVE_ALL)
				{
					AIMoveTime = Random.Range(1.0f,3.0f);
				}	
			}
			
			// Aiming follows movement by 0.8–1.5 s, and the shot follows aiming by 0.8–2.0 s; for
			// example, move 2.0, aim 3.1, shot 4.5.
			AIAimTime = AIMoveTime + Random.Range(0.8f,1.5f);
			
			AIShotTime = AIAimTime + Random.Range(0.8f,2.0f);
		}
		
		// IceItem cancels movement but keeps the aim and shot times built on the rolled movement
		// time, so the AI waits in place until then.
		if(IceItem)
		{
			AIMoveTime = 0.0f;
		}
		
			
	}
	
	public float GetTargetAngle()
	{
		// Positions are truncated to int before getAngle, with the target passed first and the
		// parent's position second.
		return getAngle((int)TargetGame.transform.position.x,(int)TargetGame.transform.position.y,(int)transform.parent.position.x,(int)transform.parent.position.y);
	}
	
	//////////////////////////////////////
	////
	//// 명  칭 : SetTarget
	//// 기  능 : AI 타겟 설정
	////
	//// 기  타 : 싱글 => 가장 가까운 상대, 팀전 => 아군 무시, 가장 가까운 적
	//////////////////////////////////////
	public GameObject SetTarget()
	{
		// Returns the opponent found through the sorted distance list, measured from the parent's
		// position, or null when the room type matches neither case or the lookup fails.
		GameObject TargetObject = null;
		
		// The room type comes from the local player's UserInfo, not from this AI's own.
		E_OT eType = FindMyObject.I.MeObject.GetComponent<UserInfo>().cRoomInfo.eOneTeam;
		
		switch(eType)
		{
		//====================1:1이면 무조건 가까운 사람====================================== //
		case E_OT.E_ONEPLAY://--싱글 플레이
			{				
				List<GameObject> OnePlayer = TurnManager.I.GetAllTeamPlayer();
				
				List<float> OnePlayerDis = new List<float>();
				
				// Distances serve as keys, so the chosen sorted distance can be mapped back to its
				// player.
				Dictionary<float,GameObject> OnePlayerList = new Dictionary<float,GameObject>();;
				
				for (int i = 0; i< OnePlayer.Count; i++)
				{
					float fTotal = Vector3.Distance(transform.parent.position, OnePlayer[i].transform.position);
					
					OnePlayerList.Add ( fTotal, OnePlayer[i] );
					
					OnePlayerDis.Add(fTotal);
				}
				
				OnePlayerDis.Sort();
				
				// In single play the sorted distances are read at index 1, which skips the
				// smallest one.
				float TargetDis = OnePlayerDis[1];
				
				if(OnePlayerList.ContainsKey(TargetDis))
				{
					return OnePlayerList[TargetDis];
				}
			}
		break;
		//=================================================================================== //
		//===================팀전이면 적팀 중 가까운 사람====================================== //
		case E_OT.E_TEAMPLAY://--팀전 플레이
			{
				// In team play only the opposing colour's list is searched, and the smallest
				// distance at index 0 is taken.
				if(MotionMng.UInfo.eTeamColor == E_TEAMCOLOR.E_BLUE)
				{
					List<GameObject> RedPlayer = TurnManager.I.GetRedTeamPlayer();
					
					List<float> RedPlayerDis = new List<float>();
				
					Dictionary<float,GameObject> RedPlayerList = new Dictionary<float,GameObject>();
					
					for (int i = 0;i < RedPlayer.Count; i++)
					{
						float fTotal = Vector3.Distance(transform.parent.position, RedPlayer[i].transform.position);

						RedPlayerList.Add ( fTotal, RedPlayer[i] );
						
						RedPlayerDis.Add(fTotal);
					}
					
					RedPlayerDis.Sort();
					
					float TargetDis = RedPlayerDis[0];
					
					if(RedPlayerList.ContainsKey(TargetDis))
					{
						return RedPlayerList[TargetDis];
					}						
				}
				else if(MotionMng.UInfo.eTeamColor == E_TEAMCOLOR.E_RED)
				{
					List<GameObject> BluePlayer = TurnManager.I.GetBlueTeamPlayer();
					
					List<float> BluePlayerDis = new List<float>();
				
					Dictionary<float,GameObject> BluePlayerList = new Dictionary<float,GameObject>();;
					
					for (int i = 0; i< BluePlayer.Count; i++)
					{
						float fTotal = Vector3.Distance(transform.parent.position, BluePlayer[i].transform.position);
			
						BluePlayerList.Add ( fTotal, BluePlayer[i] );
						
						BluePlayerDis.Add(fTotal);
					}
					
					BluePlayerDis.Sort();
					
					float TargetDis = BluePlayerDis[0];
					
					if(BluePlayerList.ContainsKey(TargetDis))
					{
						return BluePlayerList[TargetDis];
					}		
				}
			}
		break;
		//================================================================================== //
		}
		
		return TargetObject;
	}
	
	//////////////////////////////////////
	////
	//// 명  칭 : InitItem
	//// 기  능 : AI 아이템 초기화
	////
	//// 기  타 : AI가 사용할 아이템 설정, 아이템 사용 랜덤 적용 (지연시간 조절)
	//////////////////////////////////////
	void InitItem()
	{		
		// Eight fixed three-item sets. One row is picked uniformly, since the integer
		// Random.Range(0,8) excludes 8.
		ItemEnum[,] itemEnum = new ItemEnum[8,3];
		
		itemEnum[0,0] = ItemEnum.POWERUP;
		itemEnum[0,1] = ItemEnum.SCALEUP;
		itemEnum[0,2] = ItemEnum.POISON_MISSILE;
		
		itemEnum[1,0] = ItemEnum.POWERUP;
		itemEnum[1,1] = ItemEnum.ICE_MISSILE;
		itemEnum[1,2] = ItemEnum.POISON_MISSILE;
		
		itemEnum[2,0] = ItemEnum.POWERUP;
		itemEnum[2,1] = ItemEnum.HEAL;
		itemEnum[2,2] = ItemEnum.SHIELD;
		
		itemEnum[3,0] = ItemEnum.HEAL;
		itemEnum[3,1] = ItemEnum.SHIELD;
		itemEnum[3,2] = ItemEnum.POWERUP;
		
		itemEnum[4,0] = ItemEnum.ICE_MISSILE;
		itemEnum[4,1] = ItemEnum.POISON_MISSILE;
		itemEnum[4,2] = ItemEnum.SCALEUP;

		itemEnum[5,0] = ItemEnum.HEAL;
		itemEnum[5,1] = ItemEnum.POWERUP;
		itemEnum[5,2] = ItemEnum.SCALEUP;
		
		itemEnum[6,0] = ItemEnum.SCALEUP;
		itemEnum[6,1] = ItemEnum.SHIELD;
		itemEnum[6,2] = ItemEnum.POWERUP;
		
		itemEnum[7,0] = ItemEnum.SCALEUP;
		itemEnum[7,1] = ItemEnum.HEAL;
		itemEnum[7,2] = ItemEnum.POISON_MISSILE;
		
		int nRandom = Random.Range(0,8);
			
		AIItem[0].Item = itemEnum[nRandom,0];
			
		AIItem[1].Item = itemEnum[nRandom,1];
		
		AIItem[2].Item = itemEnum[nRandom,2];
		
		AIItem[0].bUse = false;
		
		AIItem[1].bUse = false;
		
		AIItem[2].bUse = false;
		
		// HEAL items get bNextTurn set; no other item sets it here.
		for(int i=0; i<3; i++)
		{
			if(AIItem[i].Item == ItemEnum.HEAL)
			{
				AIItem[i].bNextTurn = true;
			}
		}
	}
	
	void UseCheckItem()
	{
		// Walks the unused items once, and each rolls on its own. The !UseItem checks let at most
		// one item through per call, apart from a HEAL taken below 150 life.
		int ItemEffectRange = 0;
		
		int ItemCount = 0;
		for(int i=0; i<3; i++)
		{
			if(AIItem[i].bUse == false)
			{
				switch(AIItem[i].Item)
				{
				case ItemEnum.HEAL:
					{
						// Below 150 life, HEAL is always used. Otherwise, below half of nMaxLife,
						// it has a 1-in-3 chance. In both cases it sends index 1 to
						// ServerFunction.
						if(MotionMng.cCharRoot.nLife < 150)
						{
							UseNetxTurnItem = true;
							
							AIItem[i].bUse = true;
							
							ItemCount = 1;
							
							ServerFunction.I.ItemEffect(ItemCount,transform.parent.name);
					
							if(ItemManager.I.cItemActive[ItemCount].SelfDirectApplyActive)
							{
								ServerFunction.I.ItemActive(ItemCount,transform.parent.name);
							}	
							
							UseItem = true;
							
						}
						else if(MotionMng.cCharRoot.nLife < (MotionMng.cCharRoot.nMaxLife / 2) )
						{
							ItemEffectRange = Random.Range(0,3);
							
							if(ItemEffectRange == 0 && !UseItem)
							{
								 UseNetxTurnItem = true;
								
								AIItem[i].bUse = true;
								
								ItemCount = 1;
								
								ServerFunction.I.ItemEffect(ItemCount,transform.parent.name);
						
								if(ItemManager.I.cItemActive[ItemCount].SelfDirectApplyActive)
								{
									ServerFunction.I.ItemActive(ItemCount,transform.parent.name);
								}
								
								UseItem = true;
							}
						}
					}
				break;
				case ItemEnum.POISON_MISSILE:
					{			
						// Poison is used with a 1-in-2 chance.
						ItemEffectRange = Random.Range(0,2);
						
						if(ItemEffectRange == 0 && !UseItem)
						{
							AIItem[i].bUse = true;
							
							ItemCount = (int)AIItem[i].Item;
							
							ServerFunction.I.ItemEffect(ItemCount,transform.parent.name);
					
							if(ItemManager.I.cItemActive[ItemCount].SelfDirectApplyActive)
							{
								ServerFunction.I.ItemActive(ItemCount,transform.parent.name);
							}
							
							UseItem = true;
						}
					}
				break;
				default:
					{					
						// Any other item is used with a 1-in-ErrorRange_ItemUse chance for the
						// current difficulty, which is 1 in 6 with the CAIMode default.
						ItemEffectRange = Random.Range( 0,CJAIMng.I.AI[(int)eAIMode].ErrorRange_ItemUse );
						
						if(ItemEffectRange == 0  && !UseItem)
						{
							AIItem[i].bUse = true;
							
							ItemCount = (int)AIItem[i].Item;
							
							ServerFunction.I.ItemEffect(ItemCount,transform.parent.name);
					
							if(ItemManager.I.cItemActive[ItemCount].SelfDirectApplyActive)
							{
								ServerFunction.I.ItemActive(ItemCount,transform.parent.name);
							}
							
							UseItem = true;
						}
					}
				break;
				}
			}
		}
		
		// UseItem is set even when nothing was used, so Update reaches this check at most once per
		// turn.
		UseItem = true;
	}
	
	void UseCheckSpecial()
	{
		// SpeicalCnt starts at 0, so the first special is possible once PhaseCnt exceeds 3; after
		// that, more than 3 phases must pass. Each eligible check has a 1-in-2 chance, and Update
		// reaches it at most once per turn, because UseCheckItem then sets UseItem.
		if(TurnManager.I.PhaseCnt - SpeicalCnt > 3)
		{
			int nRandom = Random.Range(0,2);
			
			if(nRandom == 0)
			{			
				SpeicalCnt = TurnManager.I.PhaseCnt;
				
				ServerFunction.I.SpecialClick(true,transform.parent.name);
				
				Speical = true;
			}
		}
	}
	
	//맞춰야할 대상 벡터값, 자신의 벡터값
	//두 벡터간의 각도 구하기  
	public float getAngle(int x1, int y1, int x2, int y2) 
	{
		// Atan2 takes dx first, so the angle is measured from the +y axis and then negated. With
		// the target 300 units to the right at equal height, dx = -300 and dy = 0, Atan2 gives
		// -90°, and the result is 90.
		int dx = x2 - x1;
		int dy = y2 - y1;
		float rad = Mathf.Atan2((float)dx, (float)dy);
		float degree = rad*180 / Mathf.PI;
		degree *= -1;
		
		return degree;
	}
	
	/// <summary>
	/// Gives the launch velocity from this transform to the target at a given elevation angle under
	/// Physics.gravity. With no height difference, 45°, 10 units of distance and gravity magnitude
	/// 9.81, the speed is sqrt(98.1) ≈ 9.9 along the elevated direction.
	/// </summary>
	private Vector3 BallisticVel(Transform target, float angle)
	{ 
	    Vector3 dir = target.position - transform.position;  // get target direction
	    float h = dir.y;  // get height difference
		
		dir.y = 0;  // retain only the horizontal difference
		float dist = dir.magnitude;  // get horizontal distance
		
		float a = angle * Mathf.Deg2Rad;  // convert angle to radians
		
		dir.y = dist * Mathf.Tan(a);  // set dir to the elevation angle
	    dist += h / Mathf.Tan(a);  // correct for small height differences
	
	    // calculate the velocity magnitude
	    float vel = Mathf.Sqrt(dist * Physics.gravity.magnitude / Mathf.Sin(2 * a));
	    return vel * dir.normalized; 
	}
}
