/*
 * Runs the aiming state of a character's motion state machine. Enter copies movement and missile
 * settings from the CMotionMng and broadcasts the state online. Execute runs for the local player
 * only: it keeps the character falling under gravity and turns the current touch into an angle, a
 * clamped power, a facing and a camera zoom, showing an aim marker once power passes a minimum.
 * Exit fires through NormalMissile or SpecialMissile, which choose spawn patterns by character
 * group or active item. Each missile then goes through SetMissile, which syncs it over the
 * network, names it, orients it and fills its CMissileMng.
 */
using UnityEngine;

public class CMotionAim : CState
{
    /// <summary>
    /// Power range in scaled screen pixels: Execute caps power at 200, the aim marker exists only
    /// while power is above 45, and the gauge maps 45..200 onto 0..1.
    /// </summary>
    private float fMaxAimLength = 200.0f;
    private float fMinAimLength = 45.0f;

    Vector3 PosVec3;
    float fSpeed;
    float fRadius;
    
    bool bMapCol;
    

	//포탑의 각도
    public float fDistance;
    public float fAngle;

    //Missile Setting
    GameObject Missile1Game;
    GameObject Missile2Game;

    // Aim Setting
    GameObject AimGame;
    UIFilledSprite AimGauge;

    Vector2 Touch1Vec2;
    Vector2 Touch2Vec2;
    Vector3 TouchCharPos;
    Vector3 ScreenMiddlePos;
    public bool MissileUpDown;
    
    float TouchCur; //TouchAim 의 기존 줌값.

    //가속도
    float fGravityLength;

    CMotionMng cMng;

    /// <summary>
    /// True while the aim marker exists; Exit fires a local player's shot only when it is true,
    /// otherwise the shot is dropped.
    /// </summary>
    public bool bCreateAim;

    GameObject AimCollisionBtn1;
    GameObject AimCollisionBtn2;


    GameObject PowerupTail;
    GameObject TeleportTail;
    GameObject IceTail;
    GameObject PoisionTail;

    GameObject Missile_Power;
    GameObject Missile_Posion;
    GameObject Missile_Scale;
    GameObject Missile_Ice;


    /// <summary>
    /// Loads the item tail and item missile prefabs once; cMng must sit on the same GameObject,
    /// since Enter, Execute and Exit all read it.
    /// </summary>
    public void Start()
    {
        PowerupTail = Resources.Load("5_Game/1_Prefabs/Effect/ItemTail/Tail_Powerup") as GameObject;
        TeleportTail = Resources.Load("5_Game/1_Prefabs/Effect/ItemTail/Teleport_Tail") as GameObject;
        IceTail = Resources.Load("5_Game/1_Prefabs/Effect/ItemTail/Tail_ice") as GameObject;
        PoisionTail = Resources.Load("5_Game/1_Prefabs/Effect/ItemTail/Tail_Posion") as GameObject;

        Missile_Power = Resources.Load("5_Game/1_Prefabs/Missile/Item/Missile_Power") as GameObject;
        Missile_Posion = Resources.Load("5_Game/1_Prefabs/Missile/Item/Missile_Posion") as GameObject;
        Missile_Scale = Resources.Load("5_Game/1_Prefabs/Missile/Item/Missile_Scale") as GameObject;
        Missile_Ice = Resources.Load("5_Game/1_Prefabs/Missile/Item/Missile_Ice") as GameObject;

        cMng = gameObject.GetComponent<CMotionMng>();
        if (cMng == null)
        {
            return;
        }
    }
    
    public override void Enter()
    {
        if (cMng == null)
        {
            return;
        }

        // The special-attack flag decides both the aim animation here and whether Exit fires
        // NormalMissile or SpecialMissile.
        if (!cMng.bSpecialClick)
        {
            cMng.cSpriteCtrl.PlayAnimation("aim");
        }
        else if (cMng.bSpecialClick)
        {
            cMng.cSpriteCtrl.PlayAnimation("sp_aim");
        }

        PosVec3 = this.transform.parent.position;

        // Speed, radius, gravity and the missile prefabs are copied from cCharRoot on every entry,
        // so changes to the character root take effect from the next aim.
        fSpeed = cMng.cCharRoot.fSpeed;
        fRadius = cMng.cCharRoot.fRadius;

        bMapCol = false;
        MissileUpDown = false;
        
        Missile1Game = cMng.cCharRoot.Missile.Missile1Game;
        Missile2Game = cMng.cCharRoot.Missile.Missile2Game;

        // The zoom on entry is the base that Execute adds the touch-based zoom to.
        TouchCur = CCameraManager.I.curzoom;
        fGravityLength = cMng.cCharRoot.fGravity;

        // Clears the camera follow target; SetMissile sets it to the new missile in non-timed
        // mode.
        CCameraTarget.TargetGame = null;

        // Online, the local player tells the others it entered aim, and an AI's entry is sent only
        // by the master client, tagged with the AI's object name; offline nothing is sent.
        // bCreateAim is reset only for the local player.
        if (ServerFunction.I.UseNetwork == false)
        {
            if (cMng.eWho == E_WHO.E_ME)
            {
                bCreateAim = false;
            }
        }
        else if (ServerFunction.I.UseNetwork == true)
        {
            if (cMng.eWho == E_WHO.E_ME)
            {
                ServerRPCMng.I.StateRPC(PhotonTargets.Others, cMng.transform.parent.transform.position, cMng.nCurKeyStateNum, (int)E_STATE.E_AIM, (int)cMng.eCharDir);
                bCreateAim = false;
            }
            else if (cMng.eWho == E_WHO.E_AI)
            {
                if (PhotonNetwork.isMasterClient)
                {
                    ServerRPCMng.I.StateRPC(PhotonTargets.Others, gameObject.transform.parent.transform.position, cMng.nCurKeyStateNum, (int)E_STATE.E_AIM, (int)cMng.eCharDir, base.transform.parent.name);
                }
                
            }
        }

        // bShot stays true for the whole aim; Exit clears it again only when a local player leaves
        // without an aim marker.
        cMng.bShot = true;
        if (cMng.eWho == E_WHO.E_ME)
        {
            CCameraManager.I.bFree = false;
        }

    }

    /// <summary>
    /// Runs only for the local player, so an AI fires with whatever fDistance and fAngle this
    /// component already holds.
    /// </summary>
    public override void Execute(float fDt)
    {
        if (cMng.eWho == E_WHO.E_ME)
        {
            if (cMng.eWho == E_WHO.E_ME)
            {
                CCameraManager.I.bFree = false;
            }

            if (cMng == null)
            {
                Debug.Log("<<< CMotionWalk Execute() >>> cMng = null");
                return;
            }

            CTouchManager.GetTouchPos(0, out Touch1Vec2);

            PosVec3 = transform.parent.position;

            // When CollisionUnit reports map contact or the unit collides, fall speed resets to
            // base gravity; otherwise the character sinks and fall speed grows. With gravity 10,
            // accel 20 and dt 0.1, it drops 1 unit and the speed becomes 12.
            bMapCol = cMng.cUMCollision.CollisionUnit(PosVec3, fRadius, out PosVec3);
            if (bMapCol || cMng.UnitCollision)
            {
                fGravityLength = cMng.cCharRoot.fGravity;
            }
            else
            {
                PosVec3.y -= fDt * fGravityLength;
                fGravityLength += cMng.cCharRoot.fAccel * fDt;
                transform.parent.position = PosVec3;
            }


            //TouchUI
            TouchPhaseEnum eType;
            // Aim values update only on frames where GetTouchPhase reports a phase for touch 0; on
            // other frames the previous angle and power are kept for Exit.
            if (CTouchManager.GetTouchPhase(0, out eType))
            {
                ////// Mouse Touch //////
                CTouchManager.GetTouchPos(0, out Touch1Vec2);
                ScreenMiddlePos = new Vector3((float)(Screen.width / 2), (float)(Screen.height / 2), 0);
                TouchCharPos = Camera.mainCamera.WorldToScreenPoint(transform.position);
                fAngle = getAngle((int)Touch1Vec2.x, (int)Touch1Vec2.y,                             // 유저가 터치한 위치 vs 캐릭터의 위치
                                    (int)TouchCharPos.x, (int)TouchCharPos.y);

                // Pixel distance is scaled by 0.72 and capped: a touch 300 px away gives 216,
                // which is clamped to 200.
                fDistance = distance(Touch1Vec2.x, Touch1Vec2.y, TouchCharPos.x, TouchCharPos.y) * 0.72f;       // Power셋팅.
                if (fDistance > fMaxAimLength)
                {
                    fDistance = fMaxAimLength;
                }           //Power 구간.

                // The character faces away from the touched side: a touch left of it sets E_RIGHT
                // without mirroring, and a touch right of it sets E_LEFT with mirroring; equal x
                // keeps the old facing.
                if (Touch1Vec2.x < TouchCharPos.x)
                {
                    cMng.eCharDir = E_DIR.E_RIGHT;
                    cMng.cSpriteCtrl.Mirror = false;
                }
                else if (Touch1Vec2.x > TouchCharPos.x)
                {
                    cMng.eCharDir = E_DIR.E_LEFT;
                    cMng.cSpriteCtrl.Mirror = true;
                }

                // Zoom rises one step per 20 power above the entry zoom, capped at 8 steps: power
                // 200 would add 10, so it is clamped to TouchCur + 8.
                CCameraManager.I.curzoom = (fDistance / 20.0f) + TouchCur;      //줌값.

                if (CCameraManager.I.curzoom > TouchCur + 8)
                {
                    CCameraManager.I.curzoom = TouchCur + 8; ;
                }

                if (bCreateAim == true)
                {
                    Vector3 AimGameEulerAngle = AimGame.transform.localEulerAngles;
                    AimGameEulerAngle.z = fAngle;
                    AimGame.transform.localEulerAngles = AimGameEulerAngle;
                    // Gauge fill maps power 45..200 to 0..1; power 100 gives (100-45)/155 ≈ 0.35.
                    AimGauge.fillAmount = (fDistance - fMinAimLength) / (fMaxAimLength - fMinAimLength);

                }

                // Crossing above 45 creates the marker and falling below 45 destroys it; exactly
                // 45 keeps the current state, so the two checks never undo each other in one
                // frame.
                if (bCreateAim == false)
                {
                    // 조준거리가 정해진 발사체 생성 거리를 넘으면
                    if (fMinAimLength < fDistance)
                    {
                        //발사체의 시작이 되는 조준점 생성 오픈
                        bCreateAim = true;
                        // The marker is placed 10 units below this object and its UIFilledSprite
                        // is cached; the gauge is first filled on the next touch frame.
                        Vector3 pos = new Vector3(transform.position.x, transform.position.y - 10, transform.position.z);
                        AimGame = (GameObject)Instantiate(cMng.AimGame, pos, Quaternion.identity) as GameObject;
                        AimGauge = AimGame.GetComponentInChildren<UIFilledSprite>();
                    }


                }
                //조준거리가 정해진 발사체 생성 거리를 다시 들어오면
                if (bCreateAim == true)
                {
                    if (fMinAimLength > fDistance)
                    {
                        //발사체의 시작이 되는 조준점 제거
                        bCreateAim = false;
                        Destroy(AimGame);
                    }

                }

            }
        }
    }

    /// <summary>
    /// Camera handling depends on the game mode: non-timed mode keeps the camera locked, and timed
    /// mode starts the aim delay and frees it. The rest fires the shot, first for an AI whose turn
    /// it is, then for a local player holding an aim marker.
    /// </summary>
    public override void Exit()
    {
        if (cMng.eWho == E_WHO.E_ME && cMng.GameMode == E_TT.E_NOT_TIME)
        {
            CCameraManager.I.SetFree(false);
        }
        if (cMng.eWho == E_WHO.E_ME && cMng.GameMode == E_TT.E_TIME)
        {
            cMng.AimDealyStart = true;
            CCameraManager.I.SetFree(true);
        }

        if (cMng == null)
        {
            return;
        }

        // An AI fires only on its own turn and only where ServerFunction grants master control. It
        // fires before the facing step below, so it uses the MissileUpDown value false that Enter
        // set.
        if (TurnManager.I.GetNowTurn() == gameObject.transform.parent.gameObject)
        {
            // AI가 조작하는 캐릭터라면
            if (cMng.eWho == E_WHO.E_AI)
            {
                if (ServerFunction.I.GetMasterControl())
                {
                    cMng.pnKeyStates[5] = 1;
                    // Final power is aim power times fDistancePower plus fPowerBasic; with a
                    // multiplier of 2 and a base of 10, 200 becomes 410.
                    fDistance *= cMng.cCharRoot.fDistancePower;     //AI 파워 조정
                    fDistance += cMng.cCharRoot.fPowerBasic;     //AI 파워 조정

                    // In 10-second turns the remaining time is stored with SetTurnTime before the
                    // shot.
                    if (Mng.I.MeUserInfo.cRoomInfo.eTurnTime == E_TT.E_10SEC)
                    {
                        ServerFunction.I.SetTurnTime(PrintTime.I.PrintTimeText);
                    }
                    if (!cMng.bSpecialClick)
                    {
                        NormalMissile();
                    }
                    else if (cMng.bSpecialClick)
                    {
                        SpecialMissile();
                    }
                }
            }
        }
        
        // A local player leaving without an aim marker shoots nothing: bShot is cleared and the
        // camera freed.
        if (cMng.eWho == E_WHO.E_ME && bCreateAim == false)
        {
            cMng.bShot = false;
            
            CCameraManager.I.SetFree(true);

        }
        else if (bCreateAim == true)
        {
            // With a marker present it is destroyed first, then the facing sets MissileUpDown,
            // which SetMissile reads to flip the missile image.
            Destroy(AimGame);
            Destroy(AimCollisionBtn1);
            if (cMng.eCharDir == E_DIR.E_RIGHT)
            {
                MissileUpDown = false;
            }
            else if (cMng.eCharDir == E_DIR.E_LEFT)
            {
                MissileUpDown = true;
            }

	        // A shot is fired only on this character's turn while the printed timer is above 0; at
	        // 0 the aim is discarded.
	        if (TurnManager.I.GetNowTurn() == gameObject.transform.parent.gameObject)
	        {
				// 내가 조작하는 캐릭터라면
	        	if (PrintTime.I.PrintTimeText > 0)
	        	{
					if (cMng.eWho == E_WHO.E_ME)
					{
						cMng.pnKeyStates[5] = 1;
						fDistance *= cMng.cCharRoot.fDistancePower;
						fDistance += cMng.cCharRoot.fPowerBasic;
						if (Mng.I.MeUserInfo.cRoomInfo.eTurnTime == E_TT.E_10SEC)
						{
							ServerFunction.I.SetTurnTime(PrintTime.I.PrintTimeText);
						}

						if (!cMng.bSpecialClick)
						{
							NormalMissile();
						}
						else if (cMng.bSpecialClick)
						{
							SpecialMissile();
						}

						CCameraManager.I.TouchBegin = false;
					}

					// After a shot on this turn, non-timed mode resets the zoom to 20.
					if (cMng.GameMode == E_TT.E_NOT_TIME)
					{
						CCameraManager.I.curzoom = 20.0f;
					}
	        	}
	        }
        }
    }

    public override string GetClassName()
	{
		return "CMotionAim";
	}

    /// <summary>
    /// Euclidean distance between two screen points.
    /// </summary>
    public float distance(float x1, float y1, float x2, float y2)
    {
        // Distance 구하기
        float dx = x2 - x1;
        float dy = y2 - y1;
        float d = Mathf.Sqrt(dx * dx + dy * dy);
        return d;
    }
    /// <summary>
    /// Atan2 gets dx first, so 0° lies along the y axis, and the result is negated. A touch at
    /// (0,150) with the character at (100,150) gives dx 100 and dy 0; atan2 yields 90, returned as
    /// -90. The caller truncates inputs to int.
    /// </summary>
    public float getAngle(int x1, int y1, int x2, int y2)
    {
        // Angle 구하기
        int dx = x2 - x1;
        int dy = y2 - y1;
        float rad = Mathf.Atan2(dx, dy);
        float degree = rad * 180 / Mathf.PI;
        degree *= -1;


        return degree;
    }



	/// <summary>
	/// Spawns the normal shot at the character's position. With no active item the pattern depends
	/// on the character group. With an item, four items use their own missile prefabs, three use
	/// the normal missile, and any other item falls back to the group patterns.
	/// </summary>
	public void NormalMissile()
	{
		GameObject Missile = null;
		// Integer division drops the last two digits to get the group: 1234 becomes 1200.
		int nChar = (transform.parent.GetComponent<UserInfo>().nCharNum / 100) * 100;

		if (!cMng.UseItem)
		{
			switch (nChar)
			{
				case 1200:
					// Group 1200 fires a pair, and the parity of MissileLiveCnt decides whether
					// the first missile's CrossPower is negated. SetMissile adds 1 per missile, so
					// parity is unchanged after the pair and the second check cannot also run.
					if (cMng.MissileLiveCnt % 2 == 0)
					{
						Missile = Instantiate(Missile1Game, transform.parent.position,
						                             Quaternion.identity) as GameObject;
						Missile.GetComponent<CrossMissile>().CrossPower *= -1;
						SetMissile(Missile, fDistance, fAngle);

						Missile = Instantiate(Missile1Game, transform.parent.position,
						                             Quaternion.identity) as GameObject;
						SetMissile(Missile, fDistance, fAngle);
					}
					if (cMng.MissileLiveCnt % 2 != 0)
					{
						Missile = Instantiate(Missile1Game, transform.parent.position,
						                             Quaternion.identity) as GameObject;
						SetMissile(Missile, fDistance, fAngle);

						Missile = Instantiate(Missile1Game, transform.parent.position,
						                             Quaternion.identity) as GameObject;


						SetMissile(Missile, fDistance, fAngle);
					}
					break;

				case 1400:
					// Group 1400 fires three missiles for i = 2, 1, 0. Power gains 10000, 5000 and
					// 0, and angle gains 4, 2 and 0 degrees, negated when facing left.
					for (int i = 2; i > -1; i--)
					{
						Missile = Instantiate(Missile1Game, transform.parent.position,
						                              Quaternion.identity) as GameObject;
						if (cMng.eCharDir == E_DIR.E_RIGHT)
						{
							SetMissile(Missile, fDistance + (i * 5000), fAngle + (i * 2));
						}
						else if (cMng.eCharDir == E_DIR.E_LEFT)
						{
							SetMissile(Missile, fDistance + (i * 5000), fAngle + (i * -2));
						}
					}
					break;

				default:
					Missile = Instantiate(Missile1Game, transform.parent.position,
											 Quaternion.identity) as GameObject;
					SetMissile(Missile, fDistance, fAngle);
					break;
			}
		}
		else if (cMng.UseItem)
		{
			// The item comes from cMng.cItem.UseItemKind, the record CItemStartEffect filled when
			// the item was used.
			switch (cMng.cItem.UseItemKind.ItemName)
			{
				case ItemEnum.POWERUP:
					Missile = Instantiate(Missile_Power, transform.parent.position,
											  Quaternion.identity) as GameObject;
					SetMissile(Missile, fDistance, fAngle);
					break;

				case ItemEnum.SCALEUP:
					Missile = Instantiate(Missile_Scale, transform.parent.position,
											  Quaternion.identity) as GameObject;
					SetMissile(Missile, fDistance, fAngle);
					break;

				case ItemEnum.ICE_MISSILE:
					Missile = Instantiate(Missile_Ice, transform.parent.position,
											 Quaternion.identity) as GameObject;
					SetMissile(Missile, fDistance, fAngle);
					break;

				case ItemEnum.POISON_MISSILE:
					Missile = Instantiate(Missile_Posion, transform.parent.position,
											 Quaternion.identity) as GameObject;
					SetMissile(Missile, fDistance, fAngle);
					break;

				case ItemEnum.MOVE:
					Missile = Instantiate(Missile1Game, transform.parent.position,
			                              Quaternion.identity) as GameObject;
	                SetMissile(Missile, fDistance, fAngle);

					break;

				case ItemEnum.HEAL_MISSILE:
					Missile = Instantiate(Missile1Game, transform.parent.position,
											 Quaternion.identity) as GameObject;
					SetMissile(Missile, fDistance, fAngle);
					break;

				case ItemEnum.BLIND_MISSILE:
					Missile = Instantiate(Missile1Game, transform.parent.position,
											  Quaternion.identity) as GameObject;
					SetMissile(Missile, fDistance, fAngle);
					break;

				default:

					// Other items use the character-group patterns; in group 1200's odd-parity
					// case this copy negates the second missile's CrossPower.
					switch (nChar)
					{
						case 1200:
							if (cMng.MissileLiveCnt % 2 == 0)
							{
								Missile = Instantiate(Missile1Game, transform.parent.position,
															 Quaternion.identity) as GameObject;
								Missile.GetComponent<CrossMissile>().CrossPower *= -1;
								SetMissile(Missile, fDistance, fAngle);

								Missile = Instantiate(Missile1Game, transform.parent.position,
															 Quaternion.identity) as GameObject;
								SetMissile(Missile, fDistance, fAngle);
							}
							if (cMng.MissileLiveCnt % 2 != 0)
							{
								Missile = Instantiate(Missile1Game, transform.parent.position,
															 Quaternion.identity) as GameObject;
								SetMissile(Missile, fDistance, fAngle);

								Missile = Instantiate(Missile1Game, transform.parent.position,
															 Quaternion.identity) as GameObject;
								Missile.GetComponent<CrossMissile>().CrossPower *= -1;
								SetMissile(Missile, fDistance, fAngle);
							}
							break;

						case 1400:
							for (int i = 2; i > -1; i--)
							{
								Missile = Instantiate(Missile1Game, transform.parent.position,
															  Quaternion.identity) as GameObject;
								if (cMng.eCharDir == E_DIR.E_RIGHT)
								{
									SetMissile(Missile, fDistance + (i * 5000), fAngle + (i * 2));
								}
								else if (cMng.eCharDir == E_DIR.E_LEFT)
								{
									SetMissile(Missile, fDistance + (i * 5000), fAngle + (i * -2));
								}
							}
							break;

						default:
							Missile = Instantiate(Missile1Game, transform.parent.position,
													 Quaternion.identity) as GameObject;
							SetMissile(Missile, fDistance, fAngle);
							break;
					}

					break;

			}

		}
	}
     /// <summary>
     /// Uses the same group patterns as NormalMissile but always with Missile2Game and no item
     /// handling; in group 1200 only the even-parity pair negates a CrossPower.
     /// </summary>
     public void SpecialMissile()
    {
         GameObject Missile = null;
		 int nChar = (transform.parent.GetComponent<UserInfo>().nCharNum / 100) * 100;
		 switch (nChar)
        {
			case 1200:
		         if (cMng.MissileLiveCnt % 2 == 0)
		         {
			         Missile = Instantiate(Missile2Game, transform.parent.position,
			                               Quaternion.identity) as GameObject;
			         Missile.GetComponent<CrossMissile>().CrossPower *= -1;
			         SetMissile(Missile, fDistance, fAngle);

			         Missile = Instantiate(Missile2Game, transform.parent.position,
			                               Quaternion.identity) as GameObject;
			         SetMissile(Missile, fDistance, fAngle);
		         }
		         if (cMng.MissileLiveCnt % 2 != 0)
		         {
			         Missile = Instantiate(Missile2Game, transform.parent.position,
			                               Quaternion.identity) as GameObject;
			         SetMissile(Missile, fDistance, fAngle);

			         Missile = Instantiate(Missile2Game, transform.parent.position,
			                               Quaternion.identity) as GameObject;
			         SetMissile(Missile, fDistance, fAngle);
		         }
		         break;	
		   case 1400:
		         for (int i = 2; i > -1; i--)
		         {
			         Missile = Instantiate(Missile2Game, transform.parent.position,
			                               Quaternion.identity) as GameObject;
			         if (cMng.eCharDir == E_DIR.E_RIGHT)
			         {
				         SetMissile(Missile, fDistance + (i*5000), fAngle + (i*2));
			         }
			         else if (cMng.eCharDir == E_DIR.E_LEFT)
			         {
				         SetMissile(Missile, fDistance + (i * 5000), fAngle + (i * -2));
			         }
		         }
		         break;			
			
             default:
			         Missile = Instantiate(Missile2Game, transform.parent.position,
			                               Quaternion.identity) as GameObject;
			         SetMissile(Missile, fDistance, fAngle);
		         break;	 
		 }
	}
	
    /// <summary>
    /// Counts the missile, sends it to other clients when online, then parents and names it. It
    /// also orients its image, passes power and angle to CMissileMng, applies item data, and in
    /// non-timed mode makes the camera follow it.
    /// </summary>
    public void SetMissile(GameObject CreateMissile, float power, float angle)
    {
        //네트워크모드에서 미사일 생성을 다른 UI로 보낸다

        cMng.bCreateMissile = true;
        cMng.MissileLiveCnt++;
        // The item record is looked up even when no item is in use, so cMng.cItem.UseItemKind must
        // be set; its boom range and item number go into the RPC.
        Item Use = ItemManager.I.cItemActive[(int)cMng.cItem.UseItemKind.ItemName];

        // Only the creating client sends the missile; the AI variant identifies the shooter by
        // object name, while the player variant sends Ability_Attack.
        if (ServerFunction.I.UseNetwork)
        {
            if (cMng.eWho != E_WHO.E_AI)
            {
                ServerRPCMng.I.CreateMissileRPC(PhotonTargets.Others, transform.parent.position,
                                                power, angle, MissileUpDown, cMng.UseItem, Use.MissileItemBoom ,(int)Use.ItemName,
                                                cMng.MissileCnt, false, cMng.Ability_Attack);
            }
            else if (cMng.eWho == E_WHO.E_AI)
            {
                ServerRPCMng.I.CreateMissileRPC(PhotonTargets.Others, transform.parent.position,
                                                power, angle, MissileUpDown, cMng.UseItem, Use.MissileItemBoom ,(int)Use.ItemName,
                                                cMng.MissileCnt, false, transform.parent.name);

            }
        }

        // Names combine the owner's name and MissileCnt; the count sent in the RPC above is the
        // same value used here, before it is incremented.
        CreateMissile.name = transform.parent.name + "_Missile" + cMng.MissileCnt;
        cMng.MissileCnt++;
        CreateMissile.transform.parent = gameObject.transform.parent;
        //미사일 이미지 에임 회전
        Vector3 vDt = Vector3.zero;
        vDt.z = 180;

        // MissileUpDown true rotates the first child 180° about z; false turns the billboard to
        // face AXIS_BACK.
        if (MissileUpDown)
        {
            CreateMissile.transform.GetChild(0).transform.localEulerAngles = vDt;
        }
        if (!MissileUpDown)
        {
            CreateMissile.transform.GetComponentInChildren<NcBillboard>().m_FrontAxis = NcBillboard.AXIS_TYPE.AXIS_BACK;
        }

        CreateMissile.GetComponent<CMissileMng>().fPower = power;
        CreateMissile.GetComponent<CMissileMng>().fAngle = angle;

        // Any shooter that is not an AI is marked E_ME on the missile.
        if (cMng.eWho != E_WHO.E_AI)
        {
            CreateMissile.GetComponent<CMissileMng>().eWho = E_WHO.E_ME;
        }
        else if (cMng.eWho == E_WHO.E_AI)
        {
            CreateMissile.GetComponent<CMissileMng>().eWho = E_WHO.E_AI;
        }


        // With an item active, MOVE adds a teleport tail that follows the missile, and every item
        // copies its boom range, the item flag and its name to CMissileMng.
        if (cMng.UseItem)
        {
            ItemEnum name = cMng.cItem.UseItemKind.ItemName;

            switch (name)
            {
			    case ItemEnum.MOVE:
					GameObject MissileTail = (GameObject)(Instantiate(TeleportTail, transform.position, Quaternion.identity) as GameObject);
					MissileTail.GetComponent<Tail>().target = CreateMissile.transform;
				    break;

	            default:
	                break;

            }
            //아이템 폭팔범위
            CreateMissile.GetComponent<CMissileMng>().MissileBoom = cMng.cItem.UseItemKind.MissileItemBoom;
            CreateMissile.GetComponent<CMissileMng>().ItemMissile = true;
            CreateMissile.GetComponent<CMissileMng>().ItemName = cMng.cItem.UseItemKind.ItemName;
        }


        if (cMng.GameMode == E_TT.E_NOT_TIME)
        {
            CCameraTarget.TargetGame = CreateMissile;
        }
   
    }





}
