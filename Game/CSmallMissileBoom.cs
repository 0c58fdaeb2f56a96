/*
 * Resolves a missile's explosion when its state machine enters this boom state. It applies item
 * tweaks, damages AI players and the local character, cuts a crater into the map, spawns the
 * explosion effect and then fires follow-up child missiles. Enter drives all of it through the
 * CMissileMng cached in Start, so Start must have run first or Enter does nothing. Outside
 * single-player games, only the master resolves AI targets and AI-owned chains, while each client
 * checks its own character. CreateExplosion adds item-specific fixed damage or status effects, and
 * the two spawn helpers draw random power and angles for two or four children, then broadcast them
 * by RPC or create them locally.
 */
using UnityEngine;
using Photon;

/// <summary>
/// A state that does all its work once, inside Enter, when a missile explodes; Execute and Exit do
/// nothing.
/// </summary>
public class CSmallMissileBoom : CState
{
	//맵 충돌 좌표
	Vector3 PosVec3 = new Vector3();

	//충돌 속력, 맵 충돌 좌표
    float fSpeed;
    bool bMapCol;

	//미사일 충돌 반경
	float fRadius;

	//미사일 스크립트
	CMissileMng cMng;

	//현재 폭발체 담을 변수
	GameObject	CreateExplosionObject;

	/// <summary>
	/// Caches the CMissileMng on the same GameObject; Enter reads and writes it throughout.
	/// </summary>
	public void Start()
    {
        //시작 동안 미사일 현재 정보 얻음
        cMng = GetComponent<CMissileMng>();
    }

    //미사일 Enter
    public override void Enter()
    {
        if (cMng == null)
        {
            // Returning here also skips Destroy, so a missile without a CMissileMng stays in the
            // scene.
            return;
        }

        //아이템 미사일이라면
        if(cMng.ItemMissile)
        {
            // These tweaks run before any damage or crater work below. POWERUP multiplies fDamage
            // by three, so 20 becomes 60. SCALEUP swaps BoomShape, which the SetCircle calls later
            // read through GetHoleData.
            switch (cMng.ItemName)
            {
                case ItemEnum.MOVE:
                    {
                        // MOVE places the shooter 10 units above the blast point; a blast at (4,
                        // 2, 0) puts the shooter at (4, 12, 0).
                        Vector3 BoomPosVector = new Vector3(transform.position.x, transform.position.y + 10f, transform.position.z);
                        cMng.ShotGame.transform.position = BoomPosVector;
                        break;
                    }
                case ItemEnum.POWERUP:
                    {
                        cMng.fDamage *= 3f;
                        break;
                    }
                case ItemEnum.SCALEUP:
                    {
                        cMng.BoomShape = E_HOLE.E_HOLE_105;
                        break;
                    }
            }
        }

		//싱글게임이 아닐 시
		if (cMng.SingleGame == false)
		{
			// 폭발 했는가?
			if (cMng.MissileBoom == true)
			{
				//마스터라면 AI 캐릭터 검사
				if (ServerFunction.I.GetMasterControl() == true)
				{
					// AI targets are evaluated only on the master, so their Hit and item calls are
					// sent from a single client.
					for (int i = 0; i < CAIPlayerManager.I.GetAIPlayerCount(); ++i)
					{
						GameObject AIPlayer = CAIPlayerManager.I.GetAIPlayer(i);
		                
						Vector3 BoomHitPosVec3;
						BoomHitPosVec3.x = AIPlayer.transform.position.x;
						// The test point is the character's position lowered by the y centre of
						// its MotionState box collider; a character at y 5 with centre y 1.2 is
						// tested at y 3.8.
						BoomHitPosVec3.y = AIPlayer.transform.position.y - AIPlayer.transform.FindChild("MotionState").GetComponent<BoxCollider>().center.y;
						BoomHitPosVec3.z = AIPlayer.transform.position.z;
						// A result of zero or less skips this target entirely; only positive
						// damage leads to the item checks and the Hit call.
						int Damage = cMng.Damage(transform.position, BoomHitPosVec3, cMng.fDamageRadius);
                        if (Damage > 0)
                        {
                            if (AIPlayer.GetComponent<ItemAIManager>().cItemActive[(int)ItemEnum.STHEAL].Active == true)
                            {
                                // Being hit ends an active stealth item whether or not the shield
                                // below then absorbs the damage.
                                ServerFunction.I.EndItemActive((int)ItemEnum.STHEAL, AIPlayer.name);
                            }
                            if (AIPlayer.GetComponent<ItemAIManager>().cItemActive[(int)ItemEnum.SHIELD].Active == true)
                            {
                                AIPlayer.GetComponentInChildren<CMotionMng>().bShield = false;
                                ServerFunction.I.ApplyItemActive((int)ItemEnum.SHIELD, AIPlayer.name);
                                // The shield is spent and the damage is zeroed, but the code still
                                // runs CriticalCheck and Hit, so a Hit that starts from zero
                                // damage is still sent.
                                Damage = 0;
                            }


                            // Hit gets the shooter's name when ShotGame is set and null otherwise;
                            // both branches run CriticalCheck first.
                            if (cMng.ShotGame != null)
							{
								Damage = cMng.CriticalCheck(AIPlayer.name, Damage);
                                ServerFunction.I.Hit(Damage, cMng.ShotGame.name, AIPlayer.name);
							}
							else if (cMng.ShotGame == null)
                            {
                                Damage = cMng.CriticalCheck(AIPlayer.name, Damage);
                                ServerFunction.I.Hit(Damage, null, AIPlayer.name);
							}

						}
					}
				}

				//내 캐릭터의 상태가 Dead 상태가 아니면 실행(마스터, 일반 동일함)
				if (FindMyObject.I.MeObject.GetComponentInChildren<CMotionMng>().bLive == true)
				{
					// The steps mirror the AI loop above, reading ItemCharManager in place of
					// ItemAIManager.
					Vector3 BoomHitPosVec3;
					BoomHitPosVec3.x = FindMyObject.I.MeObject.transform.position.x;
					BoomHitPosVec3.y = FindMyObject.I.MeObject.transform.position.y - FindMyObject.I.MeObject.transform.FindChild("MotionState").GetComponent<BoxCollider>().center.y;
					BoomHitPosVec3.z = FindMyObject.I.MeObject.transform.position.z;
					int Damage = cMng.Damage(transform.position, BoomHitPosVec3, cMng.fDamageRadius);
                    if (Damage > 0)
                    {
                        if (FindMyObject.I.MeObject.GetComponent<ItemCharManager>().cItemActive[(int)ItemEnum.STHEAL].Active == true)
                        {
                            ServerFunction.I.EndItemActive((int)ItemEnum.STHEAL, FindMyObject.I.MeObject.name);
                        }
                        if (FindMyObject.I.MeObject.GetComponent<ItemCharManager>().cItemActive[(int)ItemEnum.SHIELD].Active == true)
                        {
                            FindMyObject.I.MeObject.GetComponentInChildren<CMotionMng>().bShield = false;
                            ServerFunction.I.ApplyItemActive((int)ItemEnum.SHIELD, FindMyObject.I.MeObject.name);
                            Damage = 0;
                        }

                        if (cMng.ShotGame != null)
						{
							Damage = cMng.CriticalCheck(FindMyObject.I.MeObject.name, Damage);
                            ServerFunction.I.Hit(Damage, cMng.ShotGame.name, FindMyObject.I.MeObject.name);
						}
						else if (cMng.ShotGame == null)
                        {
                            Damage = cMng.CriticalCheck(FindMyObject.I.MeObject.name, Damage);
                            ServerFunction.I.Hit(Damage, null, FindMyObject.I.MeObject.name);
						}
					}
				}


				//마스터 AI 미사일 아니면
				if (cMng.eWho == E_WHO.E_NORMAL || (ServerFunction.I.GetMasterControl() == true && cMng.eWho == E_WHO.E_AI))
				{
					// Local missiles, and AI missiles on the master, cut the crater at the blast's
					// own x,y.
					cMng.SetCircle(cMng.cCollData.GetHoleData(cMng.BoomShape), (Vector2)transform.position);
				}
                if (cMng.eWho == E_WHO.E_OTHER || cMng.eWho == E_WHO.E_AI)
                {
                    // Missiles from other clients and AI missiles use the stored nBoomPosX and
                    // nBoomPosY instead, so an AI missile on the master reaches both SetCircle
                    // calls.
                    cMng.SetCircle(cMng.cCollData.GetHoleData(cMng.BoomShape), cMng.nBoomPosX, cMng.nBoomPosY);
                }
			}

			// The explosion is created in every non-single game, even when MissileBoom is false.
			// CreateExplosion also fills CreateExplosionObject, which the next line needs.
			CreateExplosion();
			// Each prefab that CreateExplosion can instantiate, the Teleport one included, must
			// carry a NextTurn component, or this line throws; the shooter reference is handed to
			// it.
			CreateExplosionObject.GetComponent<NextTurn>().ShotGame = cMng.ShotGame;
		}
		// Unity defers the actual destruction to the end of the frame, so the code below can still
		// read transform and cMng. Local missiles then spawn children and send the blast position
		// to the other clients with MapBoomPosRPC. AI missiles do the same only on the master, and
		// E_OTHER missiles do nothing more. The shooter's bSpecialClick chooses the four-child
		// special spread. Otherwise, plain missiles and the STHEAL, SUMMON, SHIELD and INVISIBLE
		// items spawn two children. Single-player games skip all of this.
		Destroy(gameObject);

        //마스터 AI 미사일 아니면
        if (cMng.eWho == E_WHO.E_NORMAL)
        {
            //싱글게임이 아닐 시
            if (cMng.SingleGame == false)
            {
                //특수미사일이 아닐 때
                if (cMng.ShotGame.GetComponentInChildren<CMotionMng>().bSpecialClick == false)
                {
                    //아이템을 사용한 미사일일 때
                    if (cMng.ItemMissile == true)
                    {
                        //아이템에 따라 소연쇄한다면
                        switch (cMng.ItemName)
                        {
                            // Any other item, such as POWERUP, MOVE or SCALEUP, falls through this
                            // switch and spawns no children.
                            case ItemEnum.STHEAL:
                            case ItemEnum.SUMMON:
                            case ItemEnum.SHIELD:
                            case ItemEnum.INVISIBLE:
                                {
                                    NormalCreateSmallMissile();
                                    break;
                                }
                        }
                    }
                    //아이템을 사용하지 않은 미사일일 때
                    else if (cMng.ItemMissile == false)
					{
						NormalCreateSmallMissile();
					}
                }
                //특수미사일일 때
                else if (cMng.ShotGame.GetComponentInChildren<CMotionMng>().bSpecialClick == true)
                {
                    SpecialCreateSmallMissile();
                }

				//Network 상에 있는 경우
				if (ServerFunction.I.UseNetwork == true)
				{
					//BoomVector를 넘겨주며 현재 폭발 정보를 보냄
					ServerRPCMng.I.MapBoomPosRPC(PhotonTargets.Others, transform.name, transform.position, cMng.nBoomPosX, cMng.nBoomPosY);
				}
			}
        }
        else if (cMng.eWho == E_WHO.E_AI)
        {
            //싱글게임이 아닐 시
            if (cMng.SingleGame == false)
            {
                //마스터라면
                if (ServerFunction.I.GetMasterControl() == true)
                {
                    //특수미사일이 아닐 때
                    if (cMng.ShotGame.GetComponentInChildren<CMotionMng>().bSpecialClick == false)
                    {
                        //아이템을 사용한 미사일일 때
                        if (cMng.ItemMissile == true)
                        {
                            //아이템에 따라 소연쇄한다면
                            switch (cMng.ItemName)
                            {
                                // This is the same item filter as the local branch; it runs only
                                // on the master, which owns AI chains.
                                case ItemEnum.STHEAL:
                                case ItemEnum.SUMMON:
                                case ItemEnum.SHIELD:
                                case ItemEnum.INVISIBLE:
                                    {
                                        NormalCreateSmallMissile();
                                        break;
                                    }
                            }
                        }
                        //아이템을 사용하지 않은 미사일일 때
                        else if (cMng.ItemMissile == false)
						{
							NormalCreateSmallMissile();
						}
                    }
                    //특수미사일일 때
                    else if (cMng.ShotGame.GetComponentInChildren<CMotionMng>().bSpecialClick == true)
                    {
                        SpecialCreateSmallMissile();
                    }

					//Network 상에 있는 경우
					if (ServerFunction.I.UseNetwork == true)
					{
						//BoomVector를 넘겨주며 현재 폭발 정보를 보냄
						ServerRPCMng.I.MapBoomPosRPC(PhotonTargets.Others, transform.name, transform.position, cMng.nBoomPosX, cMng.nBoomPosY);
					}
				}
            }
        }
    }

    //미사일 Execute
    public override void Execute(float fDt)
    {

    }

    //미사일 Exit
    public override void Exit()
    {
        
    }

    //미사일 클래스 이름 반환
    public override string GetClassName()
    {
        // Returns a fixed string literal, so renaming the class does not change the value.
        return "CSmallMissileBoom";
    }

    //폭발 생성
    public void CreateExplosion()
    {
		//아이템을 사용한 미사일일 때
		if (cMng.ItemMissile == true)
		{
			//아이템에 따라 다르게 폭발
			switch (cMng.ItemName)
			{
				case ItemEnum.POWERUP:
					{
						// POWERUP shows its normal effect and then deals a fixed 300 damage. This
						// pass is separate from Enter's own hit pass, and cMng.Damage here only
						// decides whether a target is hit; its amount is ignored.
						CreateExplosionObject = Instantiate(cMng.ExplosionGame, transform.position, Quaternion.identity) as GameObject;
						//마스터라면
						if (ServerFunction.I.GetMasterControl() == true && CAIPlayerManager.I.GetExistAIPlayer() == true)
						{
							// AI targets are checked only on the master, and only when AI players
							// exist.
							for (int i = 0; i < CAIPlayerManager.I.GetAIPlayerCount(); ++i)
							{
								GameObject AIPlayer = CAIPlayerManager.I.GetAIPlayer(i);
			                
								Vector3 BoomHitPosVec3;
								BoomHitPosVec3.x = AIPlayer.transform.position.x;
								BoomHitPosVec3.y = AIPlayer.transform.position.y - AIPlayer.transform.FindChild("MotionState").GetComponent<BoxCollider>().center.y;
								BoomHitPosVec3.z = AIPlayer.transform.position.z;
								int Damage = cMng.Damage(transform.position, BoomHitPosVec3, cMng.fDamageRadius);
	                            if (Damage > 0)
	                            {
	                                if (AIPlayer.GetComponent<ItemAIManager>().cItemActive[(int)ItemEnum.STHEAL].Active == true)
	                                {
	                                    ServerFunction.I.EndItemActive((int)ItemEnum.STHEAL, AIPlayer.name);
	                                }
	                                // Here an active shield blocks the hit outright: it is spent
	                                // and no Hit is sent. In Enter, by contrast, a zero-damage Hit
	                                // still goes out.
	                                if (AIPlayer.GetComponent<ItemAIManager>().cItemActive[(int)ItemEnum.SHIELD].Active == true)
	                                {
	                                    AIPlayer.GetComponentInChildren<CMotionMng>().bShield = false;
	                                    ServerFunction.I.ApplyItemActive((int)ItemEnum.SHIELD, AIPlayer.name);
	                                }
	                                else
									{
										// The shooter's name is read without a null check, so
										// these item explosions expect ShotGame to be set.
										ServerFunction.I.Hit(300, cMng.ShotGame.name, AIPlayer.name);
									}
								}
							}
						}

						//내 캐릭터 검사(마스터, 일반 동일함)
						Vector3 MyHitPosVec3 = Vector2.zero;
						// Every client checks its own character here, without the bLive test Enter
						// uses.
						MyHitPosVec3.x = FindMyObject.I.MeObject.transform.position.x;
						MyHitPosVec3.y = FindMyObject.I.MeObject.transform.position.y - FindMyObject.I.MeObject.transform.FindChild("MotionState").GetComponent<BoxCollider>().center.y;
						MyHitPosVec3.z = FindMyObject.I.MeObject.transform.position.z;
						int MyDamage = cMng.Damage(transform.position, MyHitPosVec3, cMng.fDamageRadius);
                        if (MyDamage > 0)
                        {
                            if (FindMyObject.I.MeObject.GetComponent<ItemCharManager>().cItemActive[(int)ItemEnum.STHEAL].Active == true)
                            {
                                ServerFunction.I.EndItemActive((int)ItemEnum.STHEAL, FindMyObject.I.MeObject.name);
                            }
                            if (FindMyObject.I.MeObject.GetComponent<ItemCharManager>().cItemActive[(int)ItemEnum.SHIELD].Active == true)
                            {
                                FindMyObject.I.MeObject.GetComponentInChildren<CMotionMng>().bShield = false;
                                ServerFunction.I.ApplyItemActive((int)ItemEnum.SHIELD, FindMyObject.I.MeObject.name);
                            }
                            else
							{
								ServerFunction.I.Hit(300, cMng.ShotGame.name, FindMyObject.I.MeObject.name);
							}
						}
						break;
					}
				case ItemEnum.MOVE:
					{
						// MOVE loads its Teleport prefab from Resources by path on every explosion
						// and runs no damage pass; Enter has already moved the shooter.
						string PREFABS_EXPLOSIONMOVE_NAME = "5_Game/1_Prefabs/Explosion/Teleport";
						GameObject Load_Missil = (GameObject)Resources.Load(PREFABS_EXPLOSIONMOVE_NAME, typeof(GameObject));
						CreateExplosionObject = Instantiate(Load_Missil, transform.position, Quaternion.identity) as GameObject;
						break;
					}
				case ItemEnum.SCALEUP:
					{
						CreateExplosionObject = Instantiate(cMng.ExplosionGame, transform.position, Quaternion.identity) as GameObject;
						// SCALEUP enlarges the effect by 1.7 on every axis, alongside the larger
						// hole shape Enter selected, and deals a fixed 50.
						CreateExplosionObject.transform.localScale *= 1.7f;
						//마스터라면
						if (ServerFunction.I.GetMasterControl() == true && CAIPlayerManager.I.GetExistAIPlayer() == true)
						{
							for (int i = 0; i < CAIPlayerManager.I.GetAIPlayerCount(); ++i)
							{
								GameObject AIPlayer = CAIPlayerManager.I.GetAIPlayer(i);
			                
								Vector3 BoomHitPosVec3;
								BoomHitPosVec3.x = AIPlayer.transform.position.x;
								BoomHitPosVec3.y = AIPlayer.transform.position.y - AIPlayer.transform.FindChild("MotionState").GetComponent<BoxCollider>().center.y;
								BoomHitPosVec3.z = AIPlayer.transform.position.z;
								int Damage = cMng.Damage(transform.position, BoomHitPosVec3, cMng.fDamageRadius);
	                            if (Damage > 0)
	                            {
	                                if (AIPlayer.GetComponent<ItemAIManager>().cItemActive[(int)ItemEnum.STHEAL].Active == true)
	                                {
	                                    ServerFunction.I.EndItemActive((int)ItemEnum.STHEAL, AIPlayer.name);
	                                }
	                                if (AIPlayer.GetComponent<ItemAIManager>().cItemActive[(int)ItemEnum.SHIELD].Active == true)
	                                {
	                                    AIPlayer.GetComponentInChildren<CMotionMng>().bShield = false;
	                                    ServerFunction.I.ApplyItemActive((int)ItemEnum.SHIELD, AIPlayer.name);
	                                }
	                                else
									{
										ServerFunction.I.Hit(50, cMng.ShotGame.name, AIPlayer.name);
									}
								}
							}
						}

						//내 캐릭터 검사(마스터, 일반 동일함)
						Vector3 MyHitPosVec3 = Vector2.zero;
						MyHitPosVec3.x = FindMyObject.I.MeObject.transform.position.x;
						MyHitPosVec3.y = FindMyObject.I.MeObject.transform.position.y - FindMyObject.I.MeObject.transform.FindChild("MotionState").GetComponent<BoxCollider>().center.y;
						MyHitPosVec3.z = FindMyObject.I.MeObject.transform.position.z;
						// Only the sign of MyDamage matters; the hit below always sends 50
						// whatever cMng.Damage returned.
						int MyDamage = cMng.Damage(transform.position, MyHitPosVec3, cMng.fDamageRadius);
                        if (MyDamage > 0)
                        {
                            if (FindMyObject.I.MeObject.GetComponent<ItemCharManager>().cItemActive[(int)ItemEnum.STHEAL].Active == true)
                            {
                                ServerFunction.I.EndItemActive((int)ItemEnum.STHEAL, FindMyObject.I.MeObject.name);
                            }
                            if (FindMyObject.I.MeObject.GetComponent<ItemCharManager>().cItemActive[(int)ItemEnum.SHIELD].Active == true)
                            {
                                FindMyObject.I.MeObject.GetComponentInChildren<CMotionMng>().bShield = false;
                                ServerFunction.I.ApplyItemActive((int)ItemEnum.SHIELD, FindMyObject.I.MeObject.name);
                            }
                            else
								ServerFunction.I.Hit(50, cMng.ShotGame.name, FindMyObject.I.MeObject.name);
						}
						break;
					}
				case ItemEnum.POISON_MISSILE:
					{
						CreateExplosionObject = Instantiate(cMng.ExplosionGame, transform.position, Quaternion.identity) as GameObject;
						//마스터라면
						if (ServerFunction.I.GetMasterControl() == true && CAIPlayerManager.I.GetExistAIPlayer() == true)
						{
							for (int i = 0; i < CAIPlayerManager.I.GetAIPlayerCount(); ++i)
							{
								GameObject AIPlayer = CAIPlayerManager.I.GetAIPlayer(i);
			                
								Vector3 BoomHitPosVec3;
								BoomHitPosVec3.x = AIPlayer.transform.position.x;
								BoomHitPosVec3.y = AIPlayer.transform.position.y - AIPlayer.transform.FindChild("MotionState").GetComponent<BoxCollider>().center.y;
								BoomHitPosVec3.z = AIPlayer.transform.position.z;
								int Damage = cMng.Damage(transform.position, BoomHitPosVec3, cMng.fDamageRadius);
	                            if (Damage > 0)
	                            {
	                                // IsDefence stays true only when neither stealth nor shield
	                                // was active. If either was active, it is spent and the poison
	                                // status is not applied.
	                                bool IsDefence = true;
	                                if (AIPlayer.GetComponent<ItemAIManager>().cItemActive[(int)ItemEnum.STHEAL].Active == true)
	                                {
	                                    IsDefence = false;
	                                    ServerFunction.I.EndItemActive((int)ItemEnum.STHEAL, AIPlayer.name);
	                                }
	                                if (AIPlayer.GetComponent<ItemAIManager>().cItemActive[(int)ItemEnum.SHIELD].Active == true)
	                                {
	                                    IsDefence = false;
	                                    AIPlayer.GetComponentInChildren<CMotionMng>().bShield = false;
	                                    ServerFunction.I.ApplyItemActive((int)ItemEnum.SHIELD, AIPlayer.name);
	                                }
	                                if (IsDefence == true)
									{
										ServerFunction.I.ItemActive((int)ItemEnum.POISON_MISSILE, AIPlayer.name);
									}
								}
							}
						}

						//내 캐릭터 검사(마스터, 일반 동일함)
						Vector3 MyHitPosVec3 = Vector2.zero;
						MyHitPosVec3.x = FindMyObject.I.MeObject.transform.position.x;
						MyHitPosVec3.y = FindMyObject.I.MeObject.transform.position.y - FindMyObject.I.MeObject.transform.FindChild("MotionState").GetComponent<BoxCollider>().center.y;
						MyHitPosVec3.z = FindMyObject.I.MeObject.transform.position.z;
						int MyDamage = cMng.Damage(transform.position, MyHitPosVec3, cMng.fDamageRadius);
                        if (MyDamage > 0)
                        {
                            bool IsMyDefence = true;
                            if (FindMyObject.I.MeObject.GetComponent<ItemCharManager>().cItemActive[(int)ItemEnum.STHEAL].Active == true)
                            {
                                IsMyDefence = false;
                                ServerFunction.I.EndItemActive((int)ItemEnum.STHEAL, FindMyObject.I.MeObject.name);
                            }
                            if (FindMyObject.I.MeObject.GetComponent<ItemCharManager>().cItemActive[(int)ItemEnum.SHIELD].Active == true)
                            {
                                IsMyDefence = false;
                                FindMyObject.I.MeObject.GetComponentInChildren<CMotionMng>().bShield = false;
                                ServerFunction.I.ApplyItemActive((int)ItemEnum.SHIELD, FindMyObject.I.MeObject.name);
                            }
                            if (IsMyDefence == true)
                            {
                                // The local character receives poison through ItemActive under its
                                // own name, with stealth and shield spent first as for AI players.
                                ServerFunction.I.ItemActive((int)ItemEnum.POISON_MISSILE, FindMyObject.I.MeObject.name);
                            }
						}
						break;
					}
				case ItemEnum.ICE_MISSILE:
					{
						CreateExplosionObject = Instantiate(cMng.ExplosionGame, transform.position, Quaternion.identity) as GameObject;
						//마스터라면
						if (ServerFunction.I.GetMasterControl() == true && CAIPlayerManager.I.GetExistAIPlayer() == true)
						{
							for (int i = 0; i < CAIPlayerManager.I.GetAIPlayerCount(); ++i)
							{
								GameObject AIPlayer = CAIPlayerManager.I.GetAIPlayer(i);
			                
								Vector3 BoomHitPosVec3;
								BoomHitPosVec3.x = AIPlayer.transform.position.x;
								BoomHitPosVec3.y = AIPlayer.transform.position.y - AIPlayer.transform.FindChild("MotionState").GetComponent<BoxCollider>().center.y;
								BoomHitPosVec3.z = AIPlayer.transform.position.z;
								int Damage = cMng.Damage(transform.position, BoomHitPosVec3, cMng.fDamageRadius);
	                            if (Damage > 0)
	                            {
	                                bool IsDefence = true;
	                                if (AIPlayer.GetComponent<ItemAIManager>().cItemActive[(int)ItemEnum.STHEAL].Active == true)
	                                {
	                                    IsDefence = false;
	                                    ServerFunction.I.EndItemActive((int)ItemEnum.STHEAL, AIPlayer.name);
	                                }
	                                if (AIPlayer.GetComponent<ItemAIManager>().cItemActive[(int)ItemEnum.SHIELD].Active == true)
	                                {
	                                    IsDefence = false;
	                                    AIPlayer.GetComponentInChildren<CMotionMng>().bShield = false;
	                                    ServerFunction.I.ApplyItemActive((int)ItemEnum.SHIELD, AIPlayer.name);
	                                }
	                                // As with poison, the ice status lands only on a target that
	                                // had neither stealth nor shield active; a target with both
	                                // loses both.
	                                if (IsDefence == true)
                                    {
                                        ServerFunction.I.ItemActive((int)ItemEnum.ICE_MISSILE, AIPlayer.name);
                                    }
								}
							}
						}

						//내 캐릭터 검사(마스터, 일반 동일함)
						Vector3 MyHitPosVec3 = Vector2.zero;
						MyHitPosVec3.x = FindMyObject.I.MeObject.transform.position.x;
						MyHitPosVec3.y = FindMyObject.I.MeObject.transform.position.y - FindMyObject.I.MeObject.transform.FindChild("MotionState").GetComponent<BoxCollider>().center.y;
						MyHitPosVec3.z = FindMyObject.I.MeObject.transform.position.z;
						int MyDamage = cMng.Damage(transform.position, MyHitPosVec3, cMng.fDamageRadius);
                        if (MyDamage > 0)
                        {
                            bool IsMyDefence = true;
                            if (FindMyObject.I.MeObject.GetComponent<ItemCharManager>().cItemActive[(int)ItemEnum.STHEAL].Active == true)
                            {
                                IsMyDefence = false;
                                ServerFunction.I.EndItemActive((int)ItemEnum.STHEAL, FindMyObject.I.MeObject.name);
                            }
                            if (FindMyObject.I.MeObject.GetComponent<ItemCharManager>().cItemActive[(int)ItemEnum.SHIELD].Active == true)
                            {
                                IsMyDefence = false;
                                FindMyObject.I.MeObject.GetComponentInChildren<CMotionMng>().bShield = false;
                                ServerFunction.I.ApplyItemActive((int)ItemEnum.SHIELD, FindMyObject.I.MeObject.name);
                            }
                            if (IsMyDefence == true)
                            {
                                ServerFunction.I.ItemActive((int)ItemEnum.ICE_MISSILE, FindMyObject.I.MeObject.name);
                            }
						}
						break;
					}
				// Other item missiles, including the chaining items, get the plain effect with no
				// extra damage or status.
				default:
					{
						CreateExplosionObject = Instantiate(cMng.ExplosionGame, transform.position, Quaternion.identity) as GameObject;
						break;
					}
			}
		}
		//아이템을 사용하지 않은 미사일일 때
		else if (cMng.ItemMissile == false)
        {
            // Plain missiles get only the effect here; Enter has already handled their damage.
            CreateExplosionObject = Instantiate(cMng.ExplosionGame, transform.position, Quaternion.identity) as GameObject;
        }
    }

    //일반 미사일 소연쇄
    void NormalCreateSmallMissile()
    {
        // Spawns two children, one on each side. The first takes an angle in 2..50 and a true
        // fifth argument; the second takes the mirrored 310..358 and false. Both draw power from
        // 14000..18000.
        float FIRST_MIN_POWER = 14000f;
        float FIRST_MAX_POWER = 18000f;

        float RIGHT_MIN_ANGLE = 2f;
        float RIGHT_MAX_ANGLE = 50f;

        float nPower = 0f;
        float nAngle = 0f;

		//원격지라면은 동기화, 아니라면 바로 쏨
		cMng.ShotGame.GetComponentInChildren<CMotionMng>().MissileLiveCnt++;
		// Both counters rise before bCreateSmallMissile is checked, so each call adds two to them
		// even when no child is spawned.
		cMng.ShotGame.GetComponentInChildren<CMotionMng>().MissileCnt++;
        if (cMng.ShotGame.GetComponentInChildren<CMotionMng>().cCharRoot.Missile.bCreateSmallMissile == true)
        {
			// The count is read after the increment, so each child gets its own number; with
			// MissileCnt 3 on entry, the two children carry 4 and 5.
			int MissileCnt = cMng.ShotGame.GetComponentInChildren<CMotionMng>().MissileCnt;
			// The random values are drawn once on this client and passed as arguments, so every
			// receiver of the RPC spawns the child with the same power and angle.
			nPower = Random.RandomRange(FIRST_MIN_POWER, FIRST_MAX_POWER);
			nAngle = Random.RandomRange(RIGHT_MIN_ANGLE, RIGHT_MAX_ANGLE);
			// With networking on, the RPC targets All, sender included, so the sender does not
			// also create the child itself. Offline, CreateMissile is called directly with the
			// local character's name.
			if (cMng.eWho != E_WHO.E_AI)
			{
				if (ServerFunction.I.UseNetwork == true)
				{
					ServerRPCMng.I.CreateMissileRPC(PhotonTargets.All, transform.position
					, nPower, nAngle, true, false, true, 0, MissileCnt
					, true, 0);
				}
				else if (ServerFunction.I.UseNetwork == false)
				{
					ServerFunction.I.CreateMissile(transform.position
					, nPower, nAngle, true, false, true, 0, MissileCnt
					, true, 0, FindMyObject.I.MeObject.name);
				}
			}
			// AI children are spawned only by the master, which passes the AI shooter's name where
			// the player branch passes 0.
			if (cMng.eWho == E_WHO.E_AI && ServerFunction.I.GetMasterControl() == true)
			{
				if (ServerFunction.I.UseNetwork == true)
				{
					ServerRPCMng.I.CreateMissileRPC(PhotonTargets.All, transform.position
					, nPower, nAngle, true, false, true, 0, MissileCnt
					, true, cMng.ShotGame.name);
				}
				else if (ServerFunction.I.UseNetwork == false)
				{
					ServerFunction.I.CreateMissile(transform.position
					, nPower, nAngle, true, false, true, 0, MissileCnt
					, true, cMng.ShotGame.name);
				}
			}
		}

		//원격지라면은 동기화, 아니라면 바로 쏨
		cMng.ShotGame.GetComponentInChildren<CMotionMng>().MissileLiveCnt++;
		// The counter step repeats for the second child, so the two children of one call never
		// share a MissileCnt.
		cMng.ShotGame.GetComponentInChildren<CMotionMng>().MissileCnt++;
        if (cMng.ShotGame.GetComponentInChildren<CMotionMng>().cCharRoot.Missile.bCreateSmallMissile == true)
        {
			int MissileCnt = cMng.ShotGame.GetComponentInChildren<CMotionMng>().MissileCnt;
			nPower = Random.RandomRange(FIRST_MIN_POWER, FIRST_MAX_POWER);
			// 360 - 50 = 310 and 360 - 2 = 358, so this child's angle range mirrors the first
			// child's 2..50.
			nAngle = Random.RandomRange(360f - RIGHT_MAX_ANGLE, 360f - RIGHT_MIN_ANGLE);
			if (cMng.eWho != E_WHO.E_AI)
			{
				if (ServerFunction.I.UseNetwork == true)
				{
					ServerRPCMng.I.CreateMissileRPC(PhotonTargets.All, transform.position
					, nPower, nAngle, false, false, true, 0, MissileCnt
					, true, 0);
				}
				else if (ServerFunction.I.UseNetwork == false)
				{
					ServerFunction.I.CreateMissile(transform.position
					, nPower, nAngle, false, false, true, 0, MissileCnt
					, true, 0, FindMyObject.I.MeObject.name);
				}
			}
			if (cMng.eWho == E_WHO.E_AI && ServerFunction.I.GetMasterControl() == true)
			{
				if (ServerFunction.I.UseNetwork == true)
				{
					ServerRPCMng.I.CreateMissileRPC(PhotonTargets.All, transform.position
					, nPower, nAngle, false, false, true, 0, MissileCnt
					, true, cMng.ShotGame.name);
				}
				else if (ServerFunction.I.UseNetwork == false)
				{
					ServerFunction.I.CreateMissile(transform.position
					, nPower, nAngle, false, false, true, 0, MissileCnt
					, true, cMng.ShotGame.name);
				}
			}
		}
    }

    /// <summary>
    /// Special spread of four children with stronger power, 19000..24000. The first two take angles
    /// in 2..60 with a true fifth argument; the last two take 300..358 with false. The counters
    /// rise by four per call, so from MissileCnt 3 the children carry 4, 5, 6 and 7.
    /// </summary>
    void SpecialCreateSmallMissile()
    {
        float FIRST_MIN_POWER = 19000f;
        float FIRST_MAX_POWER = 24000f;

        float LEFT_MIN_ANGLE = 2f;
        float LEFT_MAX_ANGLE = 60f;

        float nPower = 0f;
        float nAngle = 0f;

		//원격지라면은 동기화, 아니라면 바로 쏨
		cMng.ShotGame.GetComponentInChildren<CMotionMng>().MissileLiveCnt++;
		cMng.ShotGame.GetComponentInChildren<CMotionMng>().MissileCnt++;
        if (cMng.ShotGame.GetComponentInChildren<CMotionMng>().cCharRoot.Missile.bCreateSmallMissile == true)
        {
			int MissileCnt = cMng.ShotGame.GetComponentInChildren<CMotionMng>().MissileCnt;
			nPower = Random.RandomRange(FIRST_MIN_POWER, FIRST_MAX_POWER);
			// The second child draws its own angle from the same 2..60 range, so the first two
			// children usually leave at different angles.
			nAngle = Random.RandomRange(LEFT_MIN_ANGLE, LEFT_MAX_ANGLE);
			if (cMng.eWho != E_WHO.E_AI)
			{
				if (ServerFunction.I.UseNetwork == true)
				{
					ServerRPCMng.I.CreateMissileRPC(PhotonTargets.All, transform.position
					, nPower, nAngle, true, false, true, 0, MissileCnt
					, true, 0);
				}
				else if (ServerFunction.I.UseNetwork == false)
				{
					ServerFunction.I.CreateMissile(transform.position
					, nPower, nAngle, true, false, true, 0, MissileCnt
					, true, 0, FindMyObject.I.MeObject.name);
				}
			}
			if (cMng.eWho == E_WHO.E_AI && ServerFunction.I.GetMasterControl() == true)
			{
				if (ServerFunction.I.UseNetwork == true)
				{
					ServerRPCMng.I.CreateMissileRPC(PhotonTargets.All, transform.position
					, nPower, nAngle, true, false, true, 0, MissileCnt
					, true, cMng.ShotGame.name);
				}
				else if (ServerFunction.I.UseNetwork == false)
				{
					ServerFunction.I.CreateMissile(transform.position
					, nPower, nAngle, true, false, true, 0, MissileCnt
					, true, cMng.ShotGame.name);
				}
			}
		}

		//원격지라면은 동기화, 아니라면 바로 쏨
		cMng.ShotGame.GetComponentInChildren<CMotionMng>().MissileLiveCnt++;
		cMng.ShotGame.GetComponentInChildren<CMotionMng>().MissileCnt++;
        if (cMng.ShotGame.GetComponentInChildren<CMotionMng>().cCharRoot.Missile.bCreateSmallMissile == true)
        {
			int MissileCnt = cMng.ShotGame.GetComponentInChildren<CMotionMng>().MissileCnt;
			nPower = Random.RandomRange(FIRST_MIN_POWER, FIRST_MAX_POWER);
			nAngle = Random.RandomRange(LEFT_MIN_ANGLE, LEFT_MAX_ANGLE);
			if (cMng.eWho != E_WHO.E_AI)
			{
				if (ServerFunction.I.UseNetwork == true)
				{
					ServerRPCMng.I.CreateMissileRPC(PhotonTargets.All, transform.position
					, nPower, nAngle, true, false, true, 0, MissileCnt
					, true, 0);
				}
				else if (ServerFunction.I.UseNetwork == false)
				{
					ServerFunction.I.CreateMissile(transform.position
					, nPower, nAngle, true, false, true, 0, MissileCnt
					, true, 0, FindMyObject.I.MeObject.name);
				}
			}
			if (cMng.eWho == E_WHO.E_AI && ServerFunction.I.GetMasterControl() == true)
			{
				if (ServerFunction.I.UseNetwork == true)
				{
					ServerRPCMng.I.CreateMissileRPC(PhotonTargets.All, transform.position
					, nPower, nAngle, true, false, true, 0, MissileCnt
					, true, cMng.ShotGame.name);
				}
				else if (ServerFunction.I.UseNetwork == false)
				{
					ServerFunction.I.CreateMissile(transform.position
					, nPower, nAngle, true, false, true, 0, MissileCnt
					, true, cMng.ShotGame.name);
				}
			}
		}

		//원격지라면은 동기화, 아니라면 바로 쏨
		cMng.ShotGame.GetComponentInChildren<CMotionMng>().MissileLiveCnt++;
		cMng.ShotGame.GetComponentInChildren<CMotionMng>().MissileCnt++;
        if (cMng.ShotGame.GetComponentInChildren<CMotionMng>().cCharRoot.Missile.bCreateSmallMissile == true)
        {
			int MissileCnt = cMng.ShotGame.GetComponentInChildren<CMotionMng>().MissileCnt;
			nPower = Random.RandomRange(FIRST_MIN_POWER, FIRST_MAX_POWER);
			// 360 - 60 = 300 and 360 - 2 = 358, the mirror of the range the first two children
			// used.
			nAngle = Random.RandomRange(360f - LEFT_MAX_ANGLE, 360f - LEFT_MIN_ANGLE);
			if (cMng.eWho != E_WHO.E_AI)
			{
				if (ServerFunction.I.UseNetwork == true)
				{
					ServerRPCMng.I.CreateMissileRPC(PhotonTargets.All, transform.position
					, nPower, nAngle, false, false, true, 0, MissileCnt
					, true, 0);
				}
				else if (ServerFunction.I.UseNetwork == false)
				{
					ServerFunction.I.CreateMissile(transform.position
					, nPower, nAngle, false, false, true, 0, MissileCnt
					, true, 0, FindMyObject.I.MeObject.name);
				}
			}
			if (cMng.eWho == E_WHO.E_AI && ServerFunction.I.GetMasterControl() == true)
			{
				if (ServerFunction.I.UseNetwork == true)
				{
					ServerRPCMng.I.CreateMissileRPC(PhotonTargets.All, transform.position
					, nPower, nAngle, false, false, true, 0, MissileCnt
					, true, cMng.ShotGame.name);
				}
				else if (ServerFunction.I.UseNetwork == false)
				{
					ServerFunction.I.CreateMissile(transform.position
					, nPower, nAngle, false, false, true, 0, MissileCnt
					, true, cMng.ShotGame.name);
				}
			}
		}

		//원격지라면은 동기화, 아니라면 바로 쏨
		cMng.ShotGame.GetComponentInChildren<CMotionMng>().MissileLiveCnt++;
		cMng.ShotGame.GetComponentInChildren<CMotionMng>().MissileCnt++;
        if (cMng.ShotGame.GetComponentInChildren<CMotionMng>().cCharRoot.Missile.bCreateSmallMissile == true)
        {
			int MissileCnt = cMng.ShotGame.GetComponentInChildren<CMotionMng>().MissileCnt;
			nPower = Random.RandomRange(FIRST_MIN_POWER, FIRST_MAX_POWER);
			// The fourth child draws its own angle from the same mirrored 300..358 range as the
			// third.
			nAngle = Random.RandomRange(360f - LEFT_MAX_ANGLE, 360f - LEFT_MIN_ANGLE);
			if (cMng.eWho != E_WHO.E_AI)
			{
				if (ServerFunction.I.UseNetwork == true)
				{
					ServerRPCMng.I.CreateMissileRPC(PhotonTargets.All, transform.position
					, nPower, nAngle, false, false, true, 0, MissileCnt
					, true, 0);
				}
				else if (ServerFunction.I.UseNetwork == false)
				{
					ServerFunction.I.CreateMissile(transform.position
					, nPower, nAngle, false, false, true, 0, MissileCnt
					, true, 0, FindMyObject.I.MeObject.name);
				}
			}
			if (cMng.eWho == E_WHO.E_AI && ServerFunction.I.GetMasterControl() == true)
			{
				if (ServerFunction.I.UseNetwork == true)
				{
					ServerRPCMng.I.CreateMissileRPC(PhotonTargets.All, transform.position
					, nPower, nAngle, false, false, true, 0, MissileCnt
					, true, cMng.ShotGame.name);
				}
				else if (ServerFunction.I.UseNetwork == false)
				{
					ServerFunction.I.CreateMissile(transform.position
					, nPower, nAngle, false, false, true, 0, MissileCnt
					, true, cMng.ShotGame.name);
				}
			}
		}

    }
}
