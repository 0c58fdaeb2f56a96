/*
 * Resolves a missile's impact once the state machine enters this state, then destroys the missile
 * object. Enter first applies the carried item's modifier, then in a networked game applies blast
 * damage and the crater and calls CreateExplosion; in a single-player game it only spawns an inert
 * explosion. CreateExplosion picks the explosion prefab for the item and, for the power-up, poison
 * and ice items, applies that item's extra effect to everyone in range. The spawned explosion
 * object is kept in a field so Enter can pass the shot object to its NextTurn component
 * afterwards.
 */
using UnityEngine;

public class CMissileBoom : CState
{	
	private Vector3		PosVec3;
	private float		fSpeed;
	private bool		 bMapCol;
	private float		fRadius;
	
	private CMissileMng		cMng;
	
	/// <summary>
	/// Set only by CreateExplosion; stays null in single-player games, where Enter skips linking it
	/// to the shot.
	/// </summary>
	private GameObject		CreateExplosionObject =null;
		
	GameObject				TeleportEffect=null;
		
	public  CMissileBoom() {}
	
		
	/// <summary>
	/// Runs before Enter needs cMng; if the CMissileMng component is absent, Enter returns without
	/// doing anything.
	/// </summary>
	public void Start() {
		string TeleportPath = "5_Game/1_Prefabs/Explosion/Teleport";
		TeleportEffect = (GameObject)Resources.Load(TeleportPath, typeof(GameObject));
		
		cMng = GetComponent<CMissileMng>();
	}
	
	
	public override void Enter()
	{
		if ( cMng == null )
			return;
		
		// Item modifiers run before the damage and crater steps below, so SCALEUP's swapped hole
		// shape is the one passed to SetCircle later in this method. POWERUP triples fDamage, e.g.
		// 20 becomes 60.
		if ( cMng.ItemMissile ) {
			
			switch ( cMng.ItemName )
			{
				case ItemEnum.MOVE:
				{
					// Moves the shot object to 10 units above the impact point, e.g. an impact at
					// y = 40 puts it at y = 50.
					Vector3 pos = new Vector3(transform.position.x, transform.position.y + 10.0f, transform.position.z);
					
					cMng.ShotGame.transform.position	= pos;
				} break;
				case ItemEnum.POWERUP:
				{
					cMng.fDamage	*= 3.0f;
				} break;
				case ItemEnum.SCALEUP:
				{
					cMng.BoomShape	= E_HOLE.E_HOLE_105;
				} break;	
			}
		}
		
		if ( cMng.SingleGame == false )
		{
	        if ( cMng.MissileBoom )
			{
				// Only the master client deals damage to AI players, so each AI is hit once
				// however many clients are connected.
				if ( ServerFunction.I.GetMasterControl() )
				{
					for ( int i=0; i<CAIPlayerManager.I.GetAIPlayerCount (); ++i ) {
						GameObject AIPlayer	= CAIPlayerManager.I.GetAIPlayer ( i );
						Vector3 hitPos;
				        hitPos.x = AIPlayer.transform.position.x;
				        // The target point is lowered by the vertical center of the BoxCollider on
				        // the child named MotionState; a character at y = 50 with center.y = 5 is
				        // tested at y = 45.
				        hitPos.y = (AIPlayer.transform.position.y
									 - AIPlayer.transform.FindChild ("MotionState").
									 								 GetComponent<BoxCollider>().center.y);
				        hitPos.z = AIPlayer.transform.position.z;
						int Damage  = cMng.Damage(transform.position, hitPos, cMng.fDamageRadius);
			            // Damage returns 0 when the target is out of range, and then nothing is
			            // sent for that AI.
			            if (Damage > 0)
			            {
							// Item slot 11 is ended by any damaging hit; an active slot 10 is used
							// up instead and cancels the damage, but Hit is still sent with 0.
							if ( AIPlayer.GetComponent<ItemAIManager>().cItemActive[11].Active ) {
								ServerFunction.I.EndItemActive ( 11, AIPlayer.name );
							}
							if ( AIPlayer.GetComponent<ItemAIManager>().cItemActive[10].Active ) {
								AIPlayer.GetComponentInChildren<CMotionMng>().bShield = false;
								ServerFunction.I.ApplyItemActive ( 10, AIPlayer.name );	
								Damage   = 0;
							}
							  // The two branches differ only in whether the shot object's name or
							  // null is passed to Hit as the source.
							  if (cMng.ShotGame != null) // Missile
			                  {
								Damage  = cMng.CriticalCheck(AIPlayer.name, Damage);
								ServerFunction.I.Hit(Damage, cMng.ShotGame.name, AIPlayer.name );
			                  }
			                  else if (cMng.ShotGame == null)
			                  {
								Damage  = cMng.CriticalCheck(AIPlayer.name, Damage);
								ServerFunction.I.Hit(Damage, null, AIPlayer.name );
			                  }
			            }		// End of if (Damage > 0)
					}
				}
				
				// Each client handles its own character only, and only while it is alive, so
				// damage to human players is reported by the client that owns them.
				if ( FindMyObject.I.MeObject.GetComponentInChildren<CMotionMng>().bLive )
				{
						Vector3 hitPos;
				        hitPos.x = FindMyObject.I.MeObject.transform.position.x;
				        hitPos.y = (FindMyObject.I.MeObject.transform.position.y
									 - FindMyObject.I.MeObject.transform.FindChild ("MotionState").
									 								 GetComponent<BoxCollider>().center.y);
				        hitPos.z = FindMyObject.I.MeObject.transform.position.z;
						int Damage  = cMng.Damage(transform.position, hitPos, cMng.fDamageRadius);
			            if (Damage > 0)
			            {
				            // This branch and the one below are exclusive on HitUnitName and apply
				            // the same handling, so the local character is processed once either
				            // way.
				            if (cMng.HitUnitName == null || cMng.HitUnitName != FindMyObject.I.MeObject.name)
				            {
							if ( FindMyObject.I.MeObject.GetComponent<ItemCharManager>().cItemActive[11].Active ) {
								ServerFunction.I.EndItemActive ( 11, FindMyObject.I.MeObject.name );
							}
							if ( FindMyObject.I.MeObject.GetComponent<ItemCharManager>().cItemActive[10].Active ) {
								FindMyObject.I.MeObject.GetComponentInChildren<CMotionMng>().bShield = false;
								ServerFunction.I.ApplyItemActive ( 10, FindMyObject.I.MeObject.name );	
								Damage   = 0;
							}
							  if (cMng.ShotGame != null) // Missile
			                  {
								Damage  = cMng.CriticalCheck(FindMyObject.I.MeObject.name, Damage);
								ServerFunction.I.Hit(Damage, cMng.ShotGame.name, FindMyObject.I.MeObject.name );
			                  }
			                  else if (cMng.ShotGame == null)
			                  {
								Damage  = cMng.CriticalCheck(FindMyObject.I.MeObject.name, Damage);
								ServerFunction.I.Hit(Damage, null, FindMyObject.I.MeObject.name );
			                  }
				            }

				            if (cMng.HitUnitName == FindMyObject.I.MeObject.name)
				            {
							if ( FindMyObject.I.MeObject.GetComponent<ItemCharManager>().cItemActive[11].Active )
							{
								ServerFunction.I.EndItemActive ( 11, FindMyObject.I.MeObject.name );
							}
							if ( FindMyObject.I.MeObject.GetComponent<ItemCharManager>().cItemActive[10].Active )
							{
								FindMyObject.I.MeObject.GetComponentInChildren<CMotionMng>().bShield = false;
								ServerFunction.I.ApplyItemActive ( 10, FindMyObject.I.MeObject.name );	
								Damage   = 0;
							}
							  if (cMng.ShotGame != null) // Missile
			                  {
								Damage  = cMng.CriticalCheck(FindMyObject.I.MeObject.name, Damage);
								ServerFunction.I.Hit(Damage, cMng.ShotGame.name, FindMyObject.I.MeObject.name );
			                  }
			                  else if (cMng.ShotGame == null)
			                  {
								Damage  = cMng.CriticalCheck(FindMyObject.I.MeObject.name, Damage);
								ServerFunction.I.Hit(Damage, null, FindMyObject.I.MeObject.name );
			                  }
				            }

					} // End of if (Damage > 0)
				} // End of if ( FindMyObject.I.MeObject.GetComponentInChildren<CMotionMng>().bLive )
				
				// The client that fired (or the master for an AI shot) carves the crater at the
				// missile's world position; clients that only see the shot use the map coordinates
				// nBoomPosX and nBoomPosY. On the master an AI shot meets both conditions, so both
				// calls run.
				if ( cMng.eWho == E_WHO.E_ME || (ServerFunction.I.GetMasterControl() && cMng.eWho == E_WHO.E_AI) ) {
					cMng.SetCircle ( cMng.cCollData.GetHoleData ( cMng.BoomShape ), transform.position );
				}
				if ( cMng.eWho == E_WHO.E_OTHER || cMng.eWho == E_WHO.E_AI ) {
					cMng.SetCircle ( cMng.cCollData.GetHoleData ( cMng.BoomShape ), cMng.nBoomPosX, cMng.nBoomPosY );
				}
			}	// End of if (cMng.MissileBoom)
			
			CreateExplosion ();
			
		} // End of if ( cMng.SingleGame == false )
		else if ( cMng.SingleGame == true )
		{
			// The single-player explosion has its turn change, NextTurn and camera shake switched
			// off, and no damage or crater is applied.
			GameObject Explosion = Instantiate(cMng.ExplosionGame, transform.position, Quaternion.identity) as GameObject;
			Explosion.transform.GetComponent<NextTurn>().TurnChange = false;
			Explosion.transform.GetComponent<NextTurn>().enabled = false;
			Explosion.transform.GetComponent<CShakeCamera>().enabled = false;
		}
		

		if ( CreateExplosionObject != null )
			CreateExplosionObject.GetComponent<NextTurn>().ShotGame	= cMng.ShotGame;
			
		// DestroyObject is deferred to the end of the frame, so transform is still readable in the
		// broadcast below.
		DestroyObject(this.gameObject);
		
		
		// Only the firing client, or the master for an AI shot, sends the impact to the other
		// players, and only in a networked multiplayer game.
		if ( cMng.eWho == E_WHO.E_ME || (ServerFunction.I.GetMasterControl() && cMng.eWho == E_WHO.E_AI) ) {
			if ( cMng.SingleGame == false && ServerFunction.I.UseNetwork )
				ServerRPCMng.I.MapBoomPosRPC ( PhotonTargets.Others , transform.name, transform.position, cMng.nBoomPosX, cMng.nBoomPosY );
		}
	}
	
	
	public override void Execute(float fDt)
	{
	}
	
	
	public override void Exit()
	{
	}
	
	
	public override string GetClassName()
	{
		return "CMissileBoom";
	}
	
	
	/// <summary>
	/// Called from Enter only in multiplayer. Every branch stores the spawned object in
	/// CreateExplosionObject. The power-up, poison and ice branches deal their effects after the
	/// damage Enter has already sent, following the same split: the master handles AI players, each
	/// client handles its own character.
	/// </summary>
	public void CreateExplosion ()
	{
		if ( cMng.ItemMissile ) {
			
			switch ( cMng.ItemName )
			{
				case ItemEnum.POWERUP:
				{
					CreateExplosionObject= Instantiate(cMng.ExplosionGame, transform.position, Quaternion.identity) as GameObject;
					

					// The computed damage here only decides whether the target is in range; the
					// hit itself is a fixed 300.
					if ( ServerFunction.I.GetMasterControl() && CAIPlayerManager.I.GetExistAIPlayer() )
					{
						for ( int i=0; i<CAIPlayerManager.I.GetAIPlayerCount (); ++i ) {
							GameObject AIPlayer	= CAIPlayerManager.I.GetAIPlayer ( i );
								Vector3 hitPos;
						        hitPos.x = AIPlayer.transform.position.x;
						        hitPos.y = (AIPlayer.transform.position.y
											 - AIPlayer.transform.FindChild ("MotionState").
											 								 GetComponent<BoxCollider>().center.y);
						        hitPos.z = AIPlayer.transform.position.z;
								int Damage  = cMng.Damage(transform.position, hitPos, cMng.fDamageRadius);
					            if (Damage > 0)
					            {
									if ( AIPlayer.GetComponent<ItemAIManager>().cItemActive[11].Active ) {
										ServerFunction.I.EndItemActive ( 11, AIPlayer.name );
									}
									
									
									// An active slot 10 absorbs the whole power-up hit, so no Hit
									// is sent for that AI.
									if ( AIPlayer.GetComponent<ItemAIManager>().cItemActive[10].Active ) {
										AIPlayer.GetComponentInChildren<CMotionMng>().bShield = false;
										ServerFunction.I.ApplyItemActive ( 10, AIPlayer.name );
									}
									else {
										ServerFunction.I.Hit(300, cMng.ShotGame != null ? cMng.ShotGame.name : null, AIPlayer.name );	
									}
									
						            
					            }
							}
					}
					
						// The local character is tested without checking whether it is alive or
						// whether it was the unit hit.
						Vector3 myPos;
				        myPos.x = FindMyObject.I.MeObject.transform.position.x;
				        myPos.y = (FindMyObject.I.MeObject.transform.position.y
									 - FindMyObject.I.MeObject.transform.FindChild ("MotionState").
									 								 GetComponent<BoxCollider>().center.y);
				        myPos.z = FindMyObject.I.MeObject.transform.position.z;
						int mDamage  = cMng.Damage(transform.position, myPos, cMng.fDamageRadius);
			            if (mDamage > 0)
			            {
							if ( FindMyObject.I.MeObject.GetComponent<ItemCharManager>().cItemActive[11].Active ) {
								ServerFunction.I.EndItemActive ( 11, FindMyObject.I.MeObject.name );
							}
							
			                if ( FindMyObject.I.MeObject.GetComponent<ItemCharManager>().cItemActive[10].Active ) {
							FindMyObject.I.MeObject.GetComponentInChildren<CMotionMng>().bShield = false;
							ServerFunction.I.ApplyItemActive ( 10, FindMyObject.I.MeObject.name );
							}
			                else {
							ServerFunction.I.Hit(300, cMng.ShotGame != null ? cMng.ShotGame.name : null, FindMyObject.I.MeObject.name );
							}
			            }					
				} break;
				
				case ItemEnum.MOVE:
				{
					string TeleportPath = "5_Game/1_Prefabs/Explosion/Teleport";
					// The teleport prefab is loaded from Resources on each call into this local
					// variable.
					GameObject TeleportEffect = (GameObject)Resources.Load(TeleportPath, typeof(GameObject));
					
					CreateExplosionObject = Instantiate(TeleportEffect, transform.position, Quaternion.identity) as GameObject;
					
					
				} break;
				
				case ItemEnum.SCALEUP:
				{
					
					CreateExplosionObject= Instantiate(cMng.ExplosionGame, transform.position, Quaternion.identity) as GameObject;
					// Enlarges the standard explosion by 1.7 on every axis, e.g. a scale of (1, 1,
					// 1) becomes (1.7, 1.7, 1.7).
					CreateExplosionObject.transform.localScale	*= 1.7f;
				} break;

				
				case ItemEnum.POISON_MISSILE:
				{
					CreateExplosionObject= Instantiate(cMng.ExplosionGame, transform.position, Quaternion.identity) as GameObject;
					
					if ( ServerFunction.I.GetMasterControl() && CAIPlayerManager.I.GetExistAIPlayer() )
					{
						for ( int i=0; i<CAIPlayerManager.I.GetAIPlayerCount (); ++i ) {
							GameObject AIPlayer	= CAIPlayerManager.I.GetAIPlayer ( i );
								Vector3 hitPos;
						        hitPos.x = AIPlayer.transform.position.x;
						        hitPos.y = (AIPlayer.transform.position.y
									 - AIPlayer.transform.FindChild ("MotionState").
									 								 GetComponent<BoxCollider>().center.y);
						        hitPos.z = AIPlayer.transform.position.z;
								int Damage  = cMng.Damage(transform.position, hitPos, cMng.fDamageRadius);
					            if (Damage > 0)
					            {
									// bEnd stays true only when neither slot 11 nor slot 10 was
									// active; either one prevents the poison effect on this
									// target.
									bool bEnd =	true;
									
									if ( AIPlayer.GetComponent<ItemAIManager>().cItemActive[11].Active ) {
										bEnd	= false;
										ServerFunction.I.EndItemActive ( 11, AIPlayer.name );
									}
									
									
									if ( AIPlayer.GetComponent<ItemAIManager>().cItemActive[10].Active ) {
										bEnd	= false;
										
										AIPlayer.GetComponentInChildren<CMotionMng>().bShield = false;
										
										ServerFunction.I.ApplyItemActive ( 10, AIPlayer.name );
									}


									
									if ( bEnd ) {
										// Item 8 is applied by the poison missile, while the ice
										// branch below applies item 9 by the same rules.
										ServerFunction.I.ItemActive ( 8, AIPlayer.name );
									}
					            }
							}
					}
					
						Vector3 myPos;
				        myPos.x = FindMyObject.I.MeObject.transform.position.x;
				        myPos.y = (FindMyObject.I.MeObject.transform.position.y
									 - FindMyObject.I.MeObject.transform.FindChild ("MotionState").
									 								 GetComponent<BoxCollider>().center.y);
				        myPos.z = FindMyObject.I.MeObject.transform.position.z;
						int mDamage  = cMng.Damage(transform.position, myPos, cMng.fDamageRadius);
			            if (mDamage > 0)
			            {
							bool bEnd =	true;
		
							if ( FindMyObject.I.MeObject.GetComponent<ItemCharManager>().cItemActive[11].Active ) {
								bEnd	= false;
								ServerFunction.I.EndItemActive ( 11, FindMyObject.I.MeObject.name );
							}
							
							if ( FindMyObject.I.MeObject.GetComponent<ItemCharManager>().cItemActive[10].Active ) {
							bEnd	= false;
							FindMyObject.I.MeObject.GetComponentInChildren<CMotionMng>().bShield = false;
							ServerFunction.I.ApplyItemActive ( 10, FindMyObject.I.MeObject.name );
							}
							
							// The local character is poisoned only if no slot 11 or slot 10 item
							// was active when the blast reached it.
							if ( bEnd ) {
								ServerFunction.I.ItemActive ( 8, FindMyObject.I.MeObject.name );
							}
			            }					
				} break;
				
				case ItemEnum.ICE_MISSILE:
				{
					CreateExplosionObject= Instantiate(cMng.ExplosionGame, transform.position, Quaternion.identity) as GameObject;
				
					if ( ServerFunction.I.GetMasterControl() && CAIPlayerManager.I.GetExistAIPlayer() )
					{
						for ( int i=0; i<CAIPlayerManager.I.GetAIPlayerCount (); ++i ) {
							GameObject AIPlayer	= CAIPlayerManager.I.GetAIPlayer ( i );
								Vector3 hitPos;
						        hitPos.x = AIPlayer.transform.position.x;
						        hitPos.y = (AIPlayer.transform.position.y
									 - AIPlayer.transform.FindChild ("MotionState").
									 								 GetComponent<BoxCollider>().center.y);
						        hitPos.z = AIPlayer.transform.position.z;
								int Damage  = cMng.Damage(transform.position, hitPos, cMng.fDamageRadius);
					            if (Damage > 0)
					            {
									// Same blocking rule as the poison branch: an active slot 11
									// or slot 10 item prevents the effect.
									bool bEnd =	true;
									
									if ( AIPlayer.GetComponent<ItemAIManager>().cItemActive[11].Active ) {
										bEnd	= false;
										ServerFunction.I.EndItemActive ( 11, AIPlayer.name );
									}
									
									
									if ( AIPlayer.GetComponent<ItemAIManager>().cItemActive[10].Active ) {
										bEnd	= false;
										
										AIPlayer.GetComponentInChildren<CMotionMng>().bShield = false;
										
										ServerFunction.I.ApplyItemActive ( 10, AIPlayer.name );
									}


									
									if ( bEnd ) {
										// Item 9 is applied to an AI player hit by the ice
										// missile.
										ServerFunction.I.ItemActive ( 9, AIPlayer.name );
									}
					            }
							}
					}

						Vector3 myPos;
				        myPos.x = FindMyObject.I.MeObject.transform.position.x;
				        myPos.y = (FindMyObject.I.MeObject.transform.position.y
									 - FindMyObject.I.MeObject.transform.FindChild ("MotionState").
									 								 GetComponent<BoxCollider>().center.y);
				        myPos.z = FindMyObject.I.MeObject.transform.position.z;
						int mDamage  = cMng.Damage(transform.position, myPos, cMng.fDamageRadius);
			            if (mDamage > 0)
			            {
							bool bEnd =	true;
		
							if ( FindMyObject.I.MeObject.GetComponent<ItemCharManager>().cItemActive[11].Active ) {
								bEnd	= false;
								ServerFunction.I.EndItemActive ( 11, FindMyObject.I.MeObject.name );
							}
							
							if ( FindMyObject.I.MeObject.GetComponent<ItemCharManager>().cItemActive[10].Active ) {
							bEnd	= false;
							FindMyObject.I.MeObject.GetComponentInChildren<CMotionMng>().bShield = false;
							ServerFunction.I.ApplyItemActive ( 10, FindMyObject.I.MeObject.name );
							}
							
							// The local character gets item 9 only if neither a slot 11 nor a slot
							// 10 item was active.
							if ( bEnd ) {
								ServerFunction.I.ItemActive ( 9, FindMyObject.I.MeObject.name );
							}
			            }					
				} break;
				
				
				default:
				{
					// Any other item, or a non-item missile below, gets the plain explosion prefab
					// with no extra effect.
					CreateExplosionObject= Instantiate(cMng.ExplosionGame, transform.position, Quaternion.identity) as GameObject;
				} break;
			
			}
			
		}
		else if ( !cMng.ItemMissile ) {
			CreateExplosionObject	= Instantiate(cMng.ExplosionGame, transform.position, Quaternion.identity) as GameObject;
		}
	}
}
