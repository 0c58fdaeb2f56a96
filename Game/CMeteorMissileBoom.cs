/*
 * Resolves a meteor missile's impact as a state of its finite state machine. Start caches the
 * sibling CMeteorMissileMng, and Enter returns at once if that reference is missing. When the
 * missile is flagged to explode, Enter applies item modifiers, checks AI players (master client
 * only) and the local player for damage through ServerFunction, and carves a map hole. It then
 * spawns the effect via CreateExplosion, which adds a second round of item-specific hits or status
 * effects. The object is always destroyed, and the owning client broadcasts the impact position to
 * the other clients.
 */
using UnityEngine;

public class CMeteorMissileBoom : CState
{
	Vector3 PosVec3;
	
	float fSpeed ; 
    bool bMapCol ;
	float fRadius ;
	
	CMeteorMissileMng cMng;
	
	GameObject CreateExplosionObject;	
	
	// Constructor
	public CMeteorMissileBoom(){
	}

	public void Start()
	{			
		// Enter depends on this cached reference and does nothing at all while it is null.
		cMng = GetComponent<CMeteorMissileMng>();	
	}

	// Called when FSM enters into the state
	public override void Enter()
	{
		if(cMng == null)
		{
			return;
		}
		
		// Item modifiers run before any damage or hole code below, so the tripled damage and
		// larger hole shape take effect in this same Enter.
		if(cMng.ItemMissile)
		{
			switch(cMng.ItemName)
			{
			case ItemEnum.MOVE:
				// MOVE relocates the shooter's object to 10 units above the impact point, e.g.
				// impact at (50, 20, 0) puts ShotGame at (50, 30, 0).
				Vector3 Move = new Vector3(transform.position.x,transform.position.y + 10, transform.position.z);
				cMng.ShotGame.transform.position = Move;		
				break;
				
			case ItemEnum.POWERUP:
				// Multiplies the manager's stored damage value in place, e.g. 40 becomes 120.
				cMng.fDamage *= 3;
				break;

			case ItemEnum.SCALEUP:
				// Swaps the hole shape that the SetCircle calls below read from cMng.BoomShape.
				cMng.BoomShape = E_HOLE.E_HOLE_105;
				break;				
			}
		}
	
		// Only this block depends on MissileBoom; the DestroyObject call below runs either way.
		if(cMng.MissileBoom)
		{					
			// AI players are processed only where GetMasterControl is true, so other clients skip
			// this loop.
			if(ServerFunction.I.GetMasterControl())
			{
				for (int j = 0; j < CAIPlayerManager.I.GetAIPlayerCount (); j++)
				{
					GameObject GOAIPlayer = CAIPlayerManager.I.GetAIPlayer(j);
					Vector3 TargetPosition ;
					TargetPosition.x = GOAIPlayer.transform.position.x;
					// The test point is the object's y minus the y center of its MotionState
					// BoxCollider, e.g. y 100 with center y 12 gives 88.
					TargetPosition.y = GOAIPlayer.transform.position.y - 
						GOAIPlayer.transform.FindChild("MotionState").GetComponent<BoxCollider>().center.y
						;	
					TargetPosition.z = GOAIPlayer.transform.position.z;		
	
	                // Only a positive result from Damage counts as a hit; zero or less skips all
	                // item handling for this player.
	                int tDamage = cMng.Damage(transform.position,TargetPosition,cMng.fDamageRadius);

    				if(tDamage > 0)
    				{
                        // An active SPARTAN item is ended by the hit, but the damage still goes
                        // through.
                        if (GOAIPlayer.GetComponent<ItemAIManager>().cItemActive[(int)ACTIVE.SPARTAN].Active)
                        {
                            ServerFunction.I.EndItemActive((int)ACTIVE.SPARTAN, GOAIPlayer.name);
                        }

                        // An active GRAVITY item absorbs the hit: the shield flag is cleared, the
                        // item is applied and ended, and damage is zeroed so no hit is sent.
                        if ( GOAIPlayer.GetComponent<ItemAIManager>().cItemActive[(int)ACTIVE.GRAVITY].Active )
                        {
                            GOAIPlayer.GetComponentInChildren<CMotionMng>().bShield = false;

                            ServerFunction.I.ApplyItemActive((int)ACTIVE.GRAVITY, GOAIPlayer.name);
                            ServerFunction.I.EndItemActive( (int)ACTIVE.GRAVITY, GOAIPlayer.name);
                            tDamage = 0;
                        }

                        if (tDamage > 0)
                        {

                            // With a shooter the hit is credited to the shooter's name; without
                            // one it is reported as a meteor hit with a null source.
                            if (cMng.ShotGame != null)
                            {
                                ServerFunction.I.Hit(tDamage, cMng.ShotGame.name, GOAIPlayer.name);
                            }
        					else if( cMng.ShotGame == null)
        					{
        						ServerFunction.I.MeteorHit(tDamage , null , GOAIPlayer.name  ); 					
        					}
                        }
    				}
                }
			}			
						
			// The local player is checked on every client, but only while alive.
			if(FindMyObject.I.MeObject.GetComponentInChildren<CMotionMng>().bLive)			
			{
				Vector3 TargetPosition ;
				TargetPosition.x = FindMyObject.I.MeObject.transform.position.x;
				TargetPosition.y = FindMyObject.I.MeObject.transform.position.y - 
					FindMyObject.I.MeObject.transform.FindChild("MotionState").GetComponent<BoxCollider>().center.y
					;
				TargetPosition.z = FindMyObject.I.MeObject.transform.position.z;		

                int tDamage = cMng.Damage(transform.position, TargetPosition, cMng.fDamageRadius);

				if(tDamage > 0)
				{
                    // This branch and the one at the HitUnitName equality check are exclusive for
                    // a non-null player name: one covers a null or different HitUnitName, the
                    // other a match.
                    if (cMng.HitUnitName == null || cMng.HitUnitName != FindMyObject.I.MeObject.name)
                    {
    			        if ( FindMyObject.I.MeObject.GetComponent<ItemCharManager>().cItemActive[(int)ACTIVE.SPARTAN].Active )
    			        {
    			            ServerFunction.I.EndItemActive( (int)ACTIVE.SPARTAN, FindMyObject.I.MeObject.name);
    			        }

                        if ( FindMyObject.I.MeObject.GetComponent<ItemCharManager>().cItemActive[(int)ACTIVE.GRAVITY].Active )
                        {
                            FindMyObject.I.MeObject.GetComponentInChildren<CMotionMng>().bShield = false;

                            ServerFunction.I.ApplyItemActive((int)ACTIVE.GRAVITY, FindMyObject.I.MeObject.name);
                            ServerFunction.I.EndItemActive( (int)ACTIVE.GRAVITY, FindMyObject.I.MeObject.name);
                            tDamage = 0;
                        }

    					// Unlike the AI loop, the local player's MeteorHit is sent even when
    					// GRAVITY zeroed the damage, so it goes out with 0.
    					ServerFunction.I.MeteorHit(tDamage , null , FindMyObject.I.MeObject.name );
                    }

					if(cMng.HitUnitName == FindMyObject.I.MeObject.name)
                    {
                        if ( FindMyObject.I.MeObject.GetComponent<ItemCharManager>().cItemActive[(int)ACTIVE.SPARTAN].Active )
                        {
                            ServerFunction.I.EndItemActive( (int)ACTIVE.SPARTAN, FindMyObject.I.MeObject.name);
                        }

                        if ( FindMyObject.I.MeObject.GetComponent<ItemCharManager>().cItemActive[(int)ACTIVE.GRAVITY].Active == true)
                        {
                            FindMyObject.I.MeObject.GetComponentInChildren<CMotionMng>().bShield = false;

                            ServerFunction.I.ApplyItemActive((int)ACTIVE.GRAVITY, FindMyObject.I.MeObject.name);
                            ServerFunction.I.EndItemActive( (int)ACTIVE.GRAVITY, FindMyObject.I.MeObject.name);
                            tDamage = 0;
                        }
                
    					ServerFunction.I.MeteorHit( tDamage , null , FindMyObject.I.MeObject.name );
    				}				
				}				
			}			
		
			// The owner uses its own impact position cast to Vector2, which drops z; a remote copy
			// uses the nBoomPosX and nBoomPosY values stored on the manager.
			if(cMng.eWho == E_WHO.E_ME)
			{
				cMng.SetCircle(
					cMng.cCollData.GetHoleData(cMng.BoomShape),
					(Vector2)transform.position );
			}

			if(cMng.eWho == E_WHO.E_OTHER)
			{
				cMng.SetCircle(
					cMng.cCollData.GetHoleData(cMng.BoomShape),
					cMng.nBoomPosX,
					cMng.nBoomPosY );
			}
			
			CreateExplosion();
		}

	
		// Unity defers destruction to the end of the frame, so gameObject's name and position are
		// still readable in the broadcast below.
		DestroyObject(gameObject);
		
		// Only the owning client broadcasts, and only when networking is on; it sends the object
		// name, world position and hole coordinates to all others.
		if(cMng.eWho == E_WHO.E_ME && ServerFunction.I.UseNetwork )
		{				
		  	Vector3 HitPos = gameObject.transform.position;
		  	ServerRPCMng.I.MapBoomPosRPC(PhotonTargets.Others, gameObject.name,HitPos, cMng.nBoomPosX ,cMng.nBoomPosY );
		}	
		

	}
	
	// Called each frame
	public override void Execute(float fDt)
	{		
		
	}

	// Called when exiting the state
	public override void Exit()
	{
		
	}
	
	// Return 
	public override string GetClassName()
	{
		return "CMeteorMissileBoom";
	}	
	
	/// <summary>
	/// Spawns the explosion effect at the missile's position. For POWERUP, SCALEUP, POISON_MISSILE
	/// and ICE_MISSILE it also repeats the hit check against AI players and the local player with
	/// the same Damage radius. POWERUP and SCALEUP send fixed hits of 200 and 50 instead of the
	/// computed damage; poison and ice apply a status effect instead of damage. MOVE uses a
	/// teleport prefab, and every other case only spawns ExplosionGame.
	/// </summary>
	public void CreateExplosion()
	{	
		if(cMng.ItemMissile)
		{
			switch(cMng.ItemName)
			{
			case ItemEnum.POWERUP:			
				CreateExplosionObject = Instantiate(cMng.ExplosionGame, transform.position, Quaternion.identity) as GameObject;

				// Besides master control, this also requires at least one AI player to exist.
				if(ServerFunction.I.GetMasterControl() && CAIPlayerManager.I.GetExistAIPlayer())
				{
					for (int j = 0; j < CAIPlayerManager.I.GetAIPlayerCount (); j++)
					{
						GameObject GOAIPlayer = CAIPlayerManager.I.GetAIPlayer(j);

						Vector3 TargetPosition ;
						TargetPosition.x = GOAIPlayer.transform.position.x;
						TargetPosition.y = GOAIPlayer.transform.position.y - 
							GOAIPlayer.transform.FindChild("MotionState").GetComponent<BoxCollider>().center.y
							;	
						TargetPosition.z = GOAIPlayer.transform.position.z;		

		                int tDamage = cMng.Damage(transform.position,TargetPosition,cMng.fDamageRadius);

    					if(tDamage > 0)
    					{
                            if (GOAIPlayer.GetComponent<ItemAIManager>().cItemActive[(int)ACTIVE.SPARTAN].Active)
                            {
                                ServerFunction.I.EndItemActive((int)ACTIVE.SPARTAN, GOAIPlayer.name);
                            }

                            // Here GRAVITY is applied but not ended, and it replaces the fixed hit
                            // through the else rather than by zeroing damage.
                            if (GOAIPlayer.GetComponent<ItemAIManager>().cItemActive[(int)ACTIVE.GRAVITY].Active)
                            {
                                GOAIPlayer.GetComponentInChildren<CMotionMng>().bShield = false;

                                ServerFunction.I.ApplyItemActive((int)ACTIVE.GRAVITY, GOAIPlayer.name);
                            }
                            else
                            {
        						// The fixed 200 is sent whatever tDamage was, credited to the
        						// shooter's name.
        						ServerFunction.I.Hit( 200 , cMng.ShotGame.name, GOAIPlayer.name);
                            }
    					}

						
					}

				}

				// Unlike Enter, the local player is checked here without testing bLive.
				Vector3 TargetPositionMe = Vector3.zero;
				TargetPositionMe.x = FindMyObject.I.MeObject.transform.position.x;
				TargetPositionMe.y = FindMyObject.I.MeObject.transform.position.y - 
					FindMyObject.I.MeObject.transform.FindChild("MotionState").GetComponent<BoxCollider>().center.y;
				TargetPositionMe.z = FindMyObject.I.MeObject.transform.position.z;		

                int tDamageMe = cMng.Damage(transform.position, TargetPositionMe, cMng.fDamageRadius);

                if (tDamageMe > 0)
                {
                    if (FindMyObject.I.MeObject.GetComponent<ItemCharManager>().cItemActive[(int)ACTIVE.SPARTAN].Active)
                    {
                        ServerFunction.I.EndItemActive((int)ACTIVE.SPARTAN, FindMyObject.I.MeObject.name);
                    }

                    if (FindMyObject.I.MeObject.GetComponent<ItemCharManager>().cItemActive[(int)ACTIVE.GRAVITY].Active)
                    {
                        FindMyObject.I.MeObject.GetComponentInChildren<CMotionMng>().bShield = false;

                        ServerFunction.I.ApplyItemActive((int)ACTIVE.GRAVITY, FindMyObject.I.MeObject.name);
                    }
                    else
                    {
    					ServerFunction.I.Hit(200 , cMng.ShotGame.name, FindMyObject.I.MeObject.name);
                    }
                }
				break;
				
			case ItemEnum.MOVE:
				// MOVE loads its effect from this Resources path rather than using
				// cMng.ExplosionGame, and it applies no hits.
				string PrefabName = "5_Game/1_Prefabs/Explosion/Teleport";
				GameObject PrefabObject = (GameObject)Resources.Load(PrefabName, typeof(GameObject));
				CreateExplosionObject = Instantiate(PrefabObject, transform.position, Quaternion.identity) as GameObject;
				break;
				
			case ItemEnum.SCALEUP:
				CreateExplosionObject = Instantiate(cMng.ExplosionGame, transform.position, Quaternion.identity) as GameObject;
				// Enlarges only the spawned effect, e.g. a scale of 1 becomes 1.7; the damage
				// radius stays cMng.fDamageRadius.
				CreateExplosionObject.transform.localScale *= 1.7f;	
				
				if(ServerFunction.I.GetMasterControl() && CAIPlayerManager.I.GetExistAIPlayer())
				{
					for (int j = 0; j < CAIPlayerManager.I.GetAIPlayerCount (); j++)
					{
						GameObject GOAIPlayer = CAIPlayerManager.I.GetAIPlayer(j);
						Vector3 TargetPosition ;

						TargetPosition.x = GOAIPlayer.transform.position.x;
						TargetPosition.y = GOAIPlayer.transform.position.y - 
							GOAIPlayer.transform.FindChild("MotionState").GetComponent<BoxCollider>().center.y
							;
						TargetPosition.z = GOAIPlayer.transform.position.z;		
	
		                int tDamage = cMng.Damage(transform.position,TargetPosition,cMng.fDamageRadius);

                        if (tDamage > 0)
                        {
                            if (GOAIPlayer.GetComponent<ItemAIManager>().cItemActive[(int)ACTIVE.SPARTAN].Active)
                            {
                                ServerFunction.I.EndItemActive((int)ACTIVE.SPARTAN, GOAIPlayer.name);
                            }

                            if (GOAIPlayer.GetComponent<ItemAIManager>().cItemActive[(int)ACTIVE.GRAVITY].Active)
                            {
                                GOAIPlayer.GetComponentInChildren<CMotionMng>().bShield = false;

                                ServerFunction.I.ApplyItemActive((int)ACTIVE.GRAVITY, GOAIPlayer.name);
                            }
                            else
                            {
                                // SCALEUP's fixed hit is 50, sent in place of the computed
                                // tDamage.
                                ServerFunction.I.Hit(50, cMng.ShotGame.name, GOAIPlayer.name);
                            }
                        }
					}

				}

				// TargetPositionMe and tDamageMe are declared in the POWERUP section, but C#
				// scopes them to the whole switch block, so this section reassigns them.
				TargetPositionMe = Vector3.zero;
				TargetPositionMe.x = FindMyObject.I.MeObject.transform.position.x ;
				TargetPositionMe.y = FindMyObject.I.MeObject.transform.position.y -
					FindMyObject.I.MeObject.transform.FindChild("MotionState").GetComponent<BoxCollider>().center.y;
				TargetPositionMe.z = FindMyObject.I.MeObject.transform.position.z ;
				
                tDamageMe = cMng.Damage(transform.position, TargetPositionMe, cMng.fDamageRadius);
                if (tDamageMe > 0)
                {
                    if (FindMyObject.I.MeObject.GetComponent<ItemCharManager>().cItemActive[(int)ACTIVE.SPARTAN].Active)
                    {
                        ServerFunction.I.EndItemActive((int)ACTIVE.SPARTAN, FindMyObject.I.MeObject.name);
                    }

                    if (FindMyObject.I.MeObject.GetComponent<ItemCharManager>().cItemActive[(int)ACTIVE.GRAVITY].Active)
                    {
                        FindMyObject.I.MeObject.GetComponentInChildren<CMotionMng>().bShield = false;

                        ServerFunction.I.ApplyItemActive((int)ACTIVE.GRAVITY, FindMyObject.I.MeObject.name);
                    }
                    else
                    {
                        ServerFunction.I.Hit(50, cMng.ShotGame.name, FindMyObject.I.MeObject.name);
                    }
                }
				break;
				
			case ItemEnum.POISON_MISSILE:
				CreateExplosionObject = Instantiate(cMng.ExplosionGame, transform.position, Quaternion.identity) as GameObject;

				if(ServerFunction.I.GetMasterControl() && CAIPlayerManager.I.GetExistAIPlayer())
				{
					for (int j = 0; j < CAIPlayerManager.I.GetAIPlayerCount (); j++)
					{
						GameObject GOAIPlayer = CAIPlayerManager.I.GetAIPlayer(j);

						Vector3 TargetPosition ;
						TargetPosition.x = GOAIPlayer.transform.position.x;
						TargetPosition.y = GOAIPlayer.transform.position.y - 
							GOAIPlayer.transform.FindChild("MotionState").GetComponent<BoxCollider>().center.y
							;	
						TargetPosition.z = GOAIPlayer.transform.position.z;		

		                int tDamage = cMng.Damage(transform.position,TargetPosition,cMng.fDamageRadius);

    					if(tDamage > 0)
    					{
                            // Either an active SPARTAN or an active GRAVITY item blocks the
                            // poison; SPARTAN is also ended.
                            bool SuccessItem = true;
                            if (GOAIPlayer.GetComponent<ItemAIManager>().cItemActive[(int)ACTIVE.SPARTAN].Active)
                            {
                                SuccessItem = false;
                                ServerFunction.I.EndItemActive((int)ACTIVE.SPARTAN, GOAIPlayer.name);
                            }

                            if (GOAIPlayer.GetComponent<ItemAIManager>().cItemActive[(int)ACTIVE.GRAVITY].Active)
                            {
                                SuccessItem = false;
                                GOAIPlayer.GetComponentInChildren<CMotionMng>().bShield = false;

                                ServerFunction.I.ApplyItemActive((int)ACTIVE.GRAVITY, GOAIPlayer.name);

                            }

                            if (SuccessItem)
                            {
    						    // Poison is applied as a status effect through ItemActive, and no
    						    // damage hit is sent.
    						    ServerFunction.I.ItemActive((int)ITEM_EFFECT_CASE.POISON, GOAIPlayer.name);
                            }
    					}
					}
				}

				TargetPositionMe = Vector3.zero;
				TargetPositionMe.x = FindMyObject.I.MeObject.transform.position.x ;
				TargetPositionMe.y = FindMyObject.I.MeObject.transform.position.y - 
					FindMyObject.I.MeObject.transform.FindChild("MotionState").GetComponent<BoxCollider>().center.y;
				TargetPositionMe.z = FindMyObject.I.MeObject.transform.position.z ;
				
                tDamageMe = cMng.Damage(transform.position, TargetPositionMe, cMng.fDamageRadius);
                if (tDamageMe > 0)
                {
                    // Uses the same blocking rule as the AI loop, applied to the local player.
                    bool SuccessItem = true;
                    if (FindMyObject.I.MeObject.GetComponent<ItemCharManager>().cItemActive[(int)ACTIVE.SPARTAN].Active)
                    {
                        SuccessItem = false;
                        ServerFunction.I.EndItemActive((int)ACTIVE.SPARTAN, FindMyObject.I.MeObject.name);
                    }

                    if (FindMyObject.I.MeObject.GetComponent<ItemCharManager>().cItemActive[(int)ACTIVE.GRAVITY].Active)
                    {
                        SuccessItem = false;
                        FindMyObject.I.MeObject.GetComponentInChildren<CMotionMng>().bShield = false;

                        ServerFunction.I.ApplyItemActive((int)ACTIVE.GRAVITY, FindMyObject.I.MeObject.name);

                    }

                    if (SuccessItem)
                    {
					    ServerFunction.I.ItemActive((int)ITEM_EFFECT_CASE.POISON, FindMyObject.I.MeObject.name);
                    }
                }

				break;
				
			case ItemEnum.ICE_MISSILE:
				CreateExplosionObject = Instantiate(cMng.ExplosionGame, transform.position, Quaternion.identity) as GameObject;

				if(ServerFunction.I.GetMasterControl() && CAIPlayerManager.I.GetExistAIPlayer())
				{
					for (int j = 0; j < CAIPlayerManager.I.GetAIPlayerCount (); j++)
					{
						GameObject GOAIPlayer = CAIPlayerManager.I.GetAIPlayer(j);

						Vector3 TargetPosition ;
						TargetPosition.x = GOAIPlayer.transform.position.x;
						TargetPosition.y = GOAIPlayer.transform.position.y - 
							GOAIPlayer.transform.FindChild("MotionState").GetComponent<BoxCollider>().center.y
							;	
						TargetPosition.z = GOAIPlayer.transform.position.z;		

		                int tDamage = cMng.Damage(transform.position,TargetPosition,cMng.fDamageRadius);

    					if(tDamage > 0)
    					{
                            bool SuccessItem = true;
                            if (GOAIPlayer.GetComponent<ItemAIManager>().cItemActive[(int)ACTIVE.SPARTAN].Active)
                            {
                                SuccessItem = false;
                                ServerFunction.I.EndItemActive((int)ACTIVE.SPARTAN, GOAIPlayer.name);
                            }

                            if (GOAIPlayer.GetComponent<ItemAIManager>().cItemActive[(int)ACTIVE.GRAVITY].Active)
                            {
                                SuccessItem = false;
                                GOAIPlayer.GetComponentInChildren<CMotionMng>().bShield = false;

                                ServerFunction.I.ApplyItemActive((int)ACTIVE.GRAVITY, GOAIPlayer.name);
                            }

                            if (SuccessItem)
                            {
    						    // Ice follows the same blocking rule as poison but applies the ICE
    						    // effect.
    						    ServerFunction.I.ItemActive((int)ITEM_EFFECT_CASE.ICE, GOAIPlayer.name);
                            }
    					}
					}
				}

				TargetPositionMe = Vector3.zero;
				TargetPositionMe.x = FindMyObject.I.MeObject.transform.position.x ;
				TargetPositionMe.y = FindMyObject.I.MeObject.transform.position.y - 
					FindMyObject.I.MeObject.transform.FindChild("MotionState").GetComponent<BoxCollider>().center.y;
				TargetPositionMe.z = FindMyObject.I.MeObject.transform.position.z ;
				
                tDamageMe = cMng.Damage(transform.position, TargetPositionMe, cMng.fDamageRadius);
                if (tDamageMe > 0)
                {
                    bool SuccessItem = true;
                    if (FindMyObject.I.MeObject.GetComponent<ItemCharManager>().cItemActive[(int)ACTIVE.SPARTAN].Active)
                    {
                        SuccessItem = false;
                        ServerFunction.I.EndItemActive((int)ACTIVE.SPARTAN, FindMyObject.I.MeObject.name);
                    }

                    if (FindMyObject.I.MeObject.GetComponent<ItemCharManager>().cItemActive[(int)ACTIVE.GRAVITY].Active)
                    {
                        SuccessItem = false;
                        FindMyObject.I.MeObject.GetComponentInChildren<CMotionMng>().bShield = false;

                        ServerFunction.I.ApplyItemActive((int)ACTIVE.GRAVITY, FindMyObject.I.MeObject.name);
                    }

                    if (SuccessItem)
                    {
                        ServerFunction.I.ItemActive((int)ITEM_EFFECT_CASE.ICE, FindMyObject.I.MeObject.name);
                    }
                }
				break;
				
			default:
				// Other item types only get the standard explosion effect.
				CreateExplosionObject = Instantiate(cMng.ExplosionGame, transform.position, Quaternion.identity) as GameObject;
				break;
			}
		}
		else if(!cMng.ItemMissile)
		{
			// Non-item missiles only spawn the standard effect, with no extra hits.
			CreateExplosionObject = Instantiate(cMng.ExplosionGame, transform.position, Quaternion.identity) as GameObject;
		}	
	}	
}
