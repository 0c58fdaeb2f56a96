/*
 * Sends each in-game action either over the network or straight to local game objects. When
 * UseNetwork is true, most methods pass their arguments to ServerRPCMng for Photon targets; when
 * false, they apply the effect directly in this scene. The local branches find characters,
 * missiles and UI by name through GameObject.Find, so player ids and missile names (sender plus
 * "_Missile" plus a count) are the keys every caller must share. GetMasterControl decides which
 * client may run master-only steps. The CreateMissile overloads and MapBoomPos have no network
 * branch and always act locally.
 */
using UnityEngine;

public class ServerFunction : MonoBehaviour
{

	//===============================================
	bool bUseNetwork = false;
	
    private static ServerFunction m_Instance = null;
	/// <summary>
	/// Finds the instance with FindObjectOfType on first access and caches it; if the scene has no
	/// ServerFunction it returns null and searches again on the next access.
	/// </summary>
	public static ServerFunction I
	{
						
        get
			
        {                      
            if ( null == m_Instance )
            {
                m_Instance = FindObjectOfType(typeof(ServerFunction)) as ServerFunction;
                                
                if ( null == m_Instance )
                {
                }
            }

            return m_Instance;
        }
    }
	
	public bool UseNetwork
	{
		get
		{
			return bUseNetwork;
		}
		
		set
		{
			bUseNetwork = value;
		}
	}
	
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	/// <summary>
	/// Offline play always counts as master, so a single client runs master-only steps such as wind
	/// setup; online, only the Photon master client gets true.
	/// </summary>
	public bool GetMasterControl()
	{
		if(UseNetwork == false)
		{
			return true;
		}
		
		if(UseNetwork && PhotonNetwork.isMasterClient)
		{
			return true;
		}
		
		return false;
	}
	
	//==============================================
	public void SummonUser(GameObject SummonPlayer)
	{
		// Picks a random spawn entry, then a random x between its StartX and EndX at its StartY,
		// with z fixed at -1. The integer Random.Range excludes its upper bound, so with 3 entries
		// nRand is 0, 1 or 2; the array must not be empty or the indexing throws. Online only the
		// position is broadcast; SummonPlayer itself is moved only offline.
		int nRand = 0;
		Vector3 vPos = Vector3.zero;
		SpawnPos[] spawn = GameObject.Find("SpawnUnitPos").GetComponent<SpawnUnitPos>().SpawnPos;
		
		nRand = Random.Range(0, spawn.Length);
		
		float fPostion = Random.Range(spawn[nRand].StartX, spawn[nRand].EndX);
		vPos.x = fPostion;
		vPos.y = spawn[nRand].StartY;
		vPos.z = -1.0f;
		
		if(bUseNetwork)
		{
			ServerRPCMng.I.SummonRPC(PhotonTargets.All, vPos);
		}
		if(!bUseNetwork)
		{
			SummonPlayer.transform.position = vPos;
		}
	}
	//==============================================
	public void ChangeTurn()
	{
		if(bUseNetwork)
		{
			ServerRPCMng.I.ChangeTurnRPC(PhotonTargets.All);
		}
		else if(!bUseNetwork)
		{
			// Offline, the turn-time-over flag is reset before TurnManager moves to the next turn;
			// ChangeDealyTurn below does the same with the delayed variant.
			JGameTimer.I.SetTurnTimeOver(false);
			TurnManager.I.ChangeNextTurn();
		}
	}
	//==============================================
	public void ChangeDealyTurn()
	{
		if (bUseNetwork)
		{
			ServerRPCMng.I.ChangeDealyTurnRPC(PhotonTargets.All);
		}
		else if (!bUseNetwork)
		{
			JGameTimer.I.SetTurnTimeOver(false);
			TurnManager.I.ChangeDealyNextTurn();
		}
	}
	//==============================================
	public void DeleteTurn(string DeleteName)
	{
		if(bUseNetwork)
		{
			ServerRPCMng.I.DeleteTurnRPC(PhotonTargets.All, DeleteName);
		}
		else if(!bUseNetwork)
		{
			// Offline, the named object is handed to TurnManager, which gets null if no object has
			// that name.
			GameObject TempObj = GameObject.Find(DeleteName);
			TurnManager.I.DeleteTurnID(TempObj);
		}
	}
	//==============================================
	public void SetTurnTime(float time)
	{
		if(bUseNetwork)
		{
			ServerRPCMng.I.SetTurnTimeRPC(PhotonTargets.All, time);
		}
		else if(!bUseNetwork)
		{
			// Offline, the timer is stopped and the given time is written straight to the
			// on-screen display.
			JGameTimer.I.SetTurnTimeStop(true);
			PrintTime.I.PrintTimeText = time;
		}
	}
	//==============================================
	public void GameCutIn(int nCharNum)
	{
		if(I.UseNetwork)
		{
			ServerRPCMng.I.GameCutInRPC(PhotonTargets.All,nCharNum);
		}
		else if(!I.UseNetwork)
		{
			// Offline, the map background is tinted and three cut-in layers (background,
			// lightning, character) are created under the same anchor. The character sprite is
			// picked by number, so nCharNum 3 shows "Cutin_3".
			GameObject.Find("GameMapBg").GetComponent<MapBgColorTint>().ChageColor = true;
			HPrefabMng.I.CreatePrefab("4_CenterIn[GameScene]", E_H_RESOURCELOAD.E_CURRENTSCENE, "UI/CutIn/Center_Offset_GameScene(CutInBg)", -1.0f, string.Empty, string.Empty);
			HPrefabMng.I.CreatePrefab("4_CenterIn[GameScene]", E_H_RESOURCELOAD.E_CURRENTSCENE, "UI/CutIn/Center_Offset_GameScene(lightning)", -1.0f, string.Empty, string.Empty);
			GameObject gameObj = HPrefabMng.I.CreatePrefab("4_CenterIn[GameScene]", E_H_RESOURCELOAD.E_CURRENTSCENE, "UI/CutIn/Center_Offset_GameScene(Char)", -1.0f, string.Empty, string.Empty);
			gameObj.GetComponentInChildren<UISprite>().spriteName = "Cutin_" + nCharNum;
		}
	}
	
	//==============================================
	public void ItemEffect(int item, string id)
	{
		if(UseNetwork)
		{
			// The RPC carries only the item number; the id is used only for the local lookup.
			ServerRPCMng.I.ItemEffectRPC(PhotonTargets.All, item);
		}
		else if(!UseNetwork)
		{
			// Offline, a missing object ends the call quietly; otherwise the motion manager is
			// flagged as using an item and the start effect plays for that item.
			GameObject TempObj = GameObject.Find(id);
			if(!TempObj)
				return;
			TempObj.GetComponentInChildren<CMotionMng>().UseItem = true;
			TempObj.GetComponentInChildren<CItemStartEffect>().ItemNum(item);
		}	
	}
	//==============================================
	public void StateEffectActive(int nItem, string id)
	{
		if(UseNetwork)
		{
			ServerRPCMng.I.StateEffecActivetRPC(PhotonTargets.All, nItem, id);
		}
		else if(!UseNetwork)
		{
			GameObject TempObj = GameObject.Find(id);
			if(TempObj == null)
			{
				return;
			}
			
			// AI-controlled objects carry ItemAIManager and all others ItemCharManager, so eWho
			// decides which component receives the call; ApplyItemActive, EndItemActive and
			// ItemActive split the same way.
			if(TempObj.GetComponent<UserInfo>().eWho == E_WHO.E_AI)
			{
				TempObj.GetComponent<ItemAIManager>().StaetEffectActive((ItemEnum)(nItem), id);
				
			}
			else if(TempObj.GetComponent<UserInfo>().eWho != E_WHO.E_AI)
			{
				TempObj.GetComponent<ItemCharManager>().StaetEffectActive((ItemEnum)(nItem), id);
			}
			
		}
	}
	//==============================================
	public void ApplyItemActive(int nItem, string id)
	{
		if(UseNetwork)
		{
			ServerRPCMng.I.ApplyItemActiveRPC(PhotonTargets.All, nItem, id);
		}
		else if(!UseNetwork)
		{
			GameObject TempObj = GameObject.Find(id);
			if(TempObj == null)
			{
				return;
			}
			
			if(TempObj.GetComponent<UserInfo>().eWho == E_WHO.E_AI)
			{
				TempObj.GetComponent<ItemAIManager>().ApplyItemActive((ItemEnum)(nItem), id);
				
			}
			else if(TempObj.GetComponent<UserInfo>().eWho != E_WHO.E_AI)
			{
				TempObj.GetComponent<ItemCharManager>().ApplyItemActive((ItemEnum)(nItem), id);
			}
		}
	}
	//==============================================
	public void EndItemActive(int nItem, string id)
	{
		if(UseNetwork)
		{
			ServerRPCMng.I.EndItemActiveRPC(PhotonTargets.All, nItem, id);
		}
		
		if(!UseNetwork)
		{
			GameObject TempObj = GameObject.Find(id);
			if(TempObj == null)
			{
				return;
			}
			if(TempObj.GetComponent<UserInfo>().eWho == E_WHO.E_AI)
			{
				TempObj.GetComponent<ItemAIManager>().EndItemActive((ItemEnum)(nItem), id);
				
			}
			else if(TempObj.GetComponent<UserInfo>().eWho != E_WHO.E_AI)
			{
				TempObj.GetComponent<ItemCharManager>().EndItemActive((ItemEnum)(nItem), id);
			}
		}
		
	}
	//==============================================
	public void ItemActive(int nItem, string id)
	{
		if(UseNetwork)
		{
			ServerRPCMng.I.ItemActiveRPC(PhotonTargets.All, nItem, id);
		}
		else if(!UseNetwork)
		{
			GameObject TempObj = GameObject.Find(id);
			if(TempObj == null)
			{
				return;
			}
			
			// Items take effect only on a living character; a dead one is skipped.
			if(TempObj.GetComponentInChildren<CMotionMng>().bLive)
			{
				switch((ItemEnum)nItem)
				{
				// These three items also set key state slot 8 to 1, the same write that Hit and
				// MeteorHit make on their target.
				case ItemEnum.SCALEUP:
				case ItemEnum.POISON_MISSILE:
				case ItemEnum.ICE_MISSILE:
					TempObj.GetComponentInChildren<CMotionMng>().pnKeyStates[8] = 1;
					break;
				}
				
				if(TempObj.GetComponent<UserInfo>().eWho == E_WHO.E_AI)
				{
					TempObj.GetComponent<ItemAIManager>().RunItemActive((ItemEnum)(nItem),id);
					
				}
				else if(TempObj.GetComponent<UserInfo>().eWho != E_WHO.E_AI)
				{
					TempObj.GetComponent<ItemCharManager>().RunItemActive((ItemEnum)(nItem),TempObj.name);
				}	
			}
		}
	}
	
	public void Hit(int damage, string ShotGameName, string HitGameName)
	{
		if(UseNetwork)
		{
			ServerRPCMng.I.HitRPC(PhotonTargets.All, damage, ShotGameName,HitGameName);
            
		}
		else if(!UseNetwork)
		{
			// Offline, damage is applied in this order: the target's key state slot 8 is set, the
			// local player gains a special charge when hit by someone else, life is reduced, the
			// shooter is credited, and a damage popup is shown.
			GameObject TempObj = GameObject.Find(HitGameName);
			if(!TempObj)
				return;
			
	
			CMotionMng cmoetion = TempObj.GetComponentInChildren<CMotionMng>();
			cmoetion.pnKeyStates[8] = 1;
	
		
	
			
			
			if(HitGameName == FindMyObject.I.MeObject.name && ShotGameName != FindMyObject.I.MeObject.name)
				Special2Btn.I.AddSpecial();
			
		
			// Life can drop below zero; with 30 life and 40 damage it becomes -10, which the kill
			// checks below count as a kill.
			cmoetion.cCharRoot.nLife -= damage;
			
			if(GameObject.Find(ShotGameName) != null)
			{
				// The shooter's TotalDamage rises by the damage on every hit, self hits included,
				// and rises again by the same amount when the hit lands on an opponent.
				CMotionMng cShotMission = GameObject.Find(ShotGameName).GetComponentInChildren<CMotionMng>();
				cShotMission.TotalDamage += damage;
				if(cShotMission != cmoetion)
				{
					// In solo play any other character is an opponent; in team play only one with
					// a different team color. A kill is counted when the target's life is at or
					// below zero after this hit.
					if(cShotMission.UInfo.cRoomInfo.eOneTeam == E_OT.E_ONEPLAY)
					{
						cShotMission.TotalDamage += damage;
						if (cmoetion.cCharRoot.nLife <= 0)
						{
							cShotMission.KillCount += 1;
						}
					
					}
					else if(cShotMission.UInfo.cRoomInfo.eOneTeam == E_OT.E_TEAMPLAY && cShotMission.UInfo.eTeamColor != cmoetion.UInfo.eTeamColor)
					{
						cShotMission.TotalDamage += damage;
						if (cmoetion.cCharRoot.nLife <= 0)
						{
							cShotMission.KillCount += 1;
						}
					}
				}
			}	
			
			// The popup gets the negated value, so 40 damage shows as -40.
			TempObj.GetComponentInChildren<DamageCreateUI>().SendMessage("ShowDamage", damage * -1);
		}
		
	}
	//==============================================
	public void MeteorHit(int damage, string ShotGameName, string HitGameName)
	{
		if (UseNetwork)
		{
			ServerRPCMng.I.MeteorHitRPC(PhotonTargets.All, damage, ShotGameName, HitGameName);
		}
		else if (!UseNetwork)
		{
            GameObject TempObj = GameObject.Find(HitGameName);
            if (!TempObj)
                return;
            CMotionMng cmoetion = TempObj.GetComponentInChildren<CMotionMng>();
            cmoetion.pnKeyStates[8] = 1;
            cmoetion.cCharRoot.nLife -= damage;


            // Unlike Hit, the special charge depends only on whether the hit object is the local
            // player, and no shooter is credited.
            if (TempObj.name == FindMyObject.I.MeObject.name)
                Special2Btn.I.AddSpecial();

            TempObj.GetComponentInChildren<DamageCreateUI>().SendMessage("ShowDamage", damage * -1);
       }
	}
	//==============================================
	public void MapBoomPos(string MissileName, Vector3 BoomPos, int BoomPosX, int BoomPosY)
	{
		// Always runs locally with no network check, passing the explosion position to the
		// CMapBoomPos component on the "Director" object.
		CMapBoomPos cLenn = GameObject.Find("Director").GetComponent<CMapBoomPos>();
		cLenn.SetMapBoomPos(MissileName, BoomPos, BoomPosX, BoomPosY);
	}
	//==============================================
	public void CreateMissile(Vector3 pos, float fPower, float fAngle, bool UpDown, bool ItemUse, bool ItemBoom, int ItemNum, int MissileCnt,bool CreateSmall,int damage, string SenderName)
	{
		GameObject gameobj = GameObject.Find(SenderName);
		if(!gameobj)
			return;
		CMotionMng CMotionMngobj = gameobj.GetComponentInChildren<CMotionMng>();
		GameObject proj = null;
		GameObject temp = null;
		
		
		// Base projectile: the small missile whenever CreateSmall is set; otherwise Missile2Game
		// while the special is armed and Missile1Game when it is not.
		if(CMotionMngobj.bSpecialClick == false && CreateSmall == false)
		{
			proj = CMotionMngobj.cCharRoot.Missile.Missile1Game;
		}
		else if(CMotionMngobj.bSpecialClick == false && CreateSmall == true)
		{
			proj = CMotionMngobj.cCharRoot.Missile.CreateSmallMissile;
		}
		else if(CMotionMngobj.bSpecialClick == true && CreateSmall == false)
		{
			proj = CMotionMngobj.cCharRoot.Missile.Missile2Game;
		}
		else if(CMotionMngobj.bSpecialClick == true && CreateSmall == true)
		{
			proj = CMotionMngobj.cCharRoot.Missile.CreateSmallMissile;
		}
		// An item overrides that choice: numbers 2, 5, 9 and 8 load the Power, Scale, Ice and
		// Posion prefabs from Resources, and any other item number falls back to Missile1Game.
		if(ItemUse)
		{
			switch(ItemNum)
			{
			case 2:	//물 파워 //해양 대포	
				proj = Resources.Load("5_Game/1_Prefabs/Missile/Item/Missile_Power") as GameObject; 	
				break;	
			case 5: //미사일 스케일
				proj = Resources.Load("5_Game/1_Prefabs/Missile/Item/Missile_Scale") as GameObject; 	
				break;	
			case 9: //미사일 아이스
				proj = Resources.Load("5_Game/1_Prefabs/Missile/Item/Missile_Ice") as GameObject; 	
				break;	
			case 8: //미사일 포이즌
				proj = Resources.Load("5_Game/1_Prefabs/Missile/Item/Missile_Posion") as GameObject; 	
				break;	
			default:
				proj = CMotionMngobj.cCharRoot.Missile.Missile1Game;
				break;	
			}
		}
			
		temp = Instantiate(proj, pos, Quaternion.identity) as GameObject;
		

		// For character number 1200, non-item missiles with an even MissileCnt get their
		// CrossPower negated, so counts 0, 2 and 4 have the opposite sign to 1, 3 and 5.
		if(CMotionMngobj.UInfo.nCharNum == 1200)
		{
			if(MissileCnt % 2 == 0 && !ItemUse)
			{
				temp.GetComponent<CrossMissile>().CrossPower *= -1;
			}
		}
		// The name and parent let the missile be found later by name, for example by
		// MissileMapOut; sender "P1" with count 2 gives "P1_Missile2".
		temp.name = SenderName + "_Missile" + MissileCnt;
		temp.transform.parent = gameobj.transform;
		
		Vector3 vTemp = Vector3.zero;
		vTemp.z = 180;
		
		// Upward shots turn the first child 180 degrees about z; other shots flip the billboard to
		// face its back axis instead.
		if(UpDown)
		{
			temp.transform.GetChild(0).transform.localEulerAngles = vTemp;
		}
		if(!UpDown)
		{
			temp.transform.GetComponentInChildren<NcBillboard>().m_FrontAxis = NcBillboard.AXIS_TYPE.AXIS_BACK;
		}
		
		temp.GetComponent<CMissileMng>().fPower = fPower;
		temp.GetComponent<CMissileMng>().fAngle = fAngle;
		temp.GetComponent<CMissileMng>().eWho = E_WHO.E_OTHER;
		// Damage is added to the prefab's own fDamage rather than replacing it.
		temp.GetComponent<CMissileMng>().fDamage += damage;
		
		

		if(ItemUse)
		{
			switch(ItemNum)
			{
			// Item 3 gets a trail that follows the missile; every item missile is then marked with
			// its boom flag and item type.
			case 3: //텔레포트
				GameObject gameTail = (GameObject)Resources.Load("5_Game/1_Prefabs/Effect/ItemTail/Teleport_Tail") as GameObject;
				GameObject gameTemp = (GameObject)Instantiate(gameTail, transform.position, Quaternion.identity);
				gameTemp.GetComponent<Tail>().target = temp.transform;
				break;
			}
			temp.GetComponent<CMissileMng>().ItemMissile = true;
			temp.GetComponent<CMissileMng>().MissileBoom = ItemBoom;
			temp.GetComponent<CMissileMng>().ItemName = (ItemEnum)ItemNum;
		}
		// In turn-by-turn mode the camera locks onto the new missile.
		if (CMotionMngobj.GameMode == E_TT.E_NOT_TIME)
        {
			CCameraTarget.TargetGame = temp;
			CCameraManager.I.SetFree(false);
		}
	}
	
	//==============================================
	
	public void CreateMissile(Vector3 pos, float fPower, float fAngle, bool UpDown, bool ItemUse, bool ItemBoom, int ItemNum, int MissileCnt,bool CreateSmall, string AIGameName)
	{
		// Same flow as the overload above, but for AI shots: there is no damage argument, missiles
		// are tagged E_AI, and the CrossPower flip applies to character numbers 1200, 1201 and
		// 1202.
		GameObject gameobj = GameObject.Find(AIGameName);
		if(!gameobj)
			return;
		CMotionMng CMotionMngobj = gameobj.GetComponentInChildren<CMotionMng>();
		GameObject proj = null;
		GameObject temp = null;
		
		if(CMotionMngobj.bSpecialClick == false && CreateSmall == false)
		{
			proj = CMotionMngobj.cCharRoot.Missile.Missile1Game;
		}
		else if(CMotionMngobj.bSpecialClick == false && CreateSmall == true)
		{
			proj = CMotionMngobj.cCharRoot.Missile.CreateSmallMissile;
		}
		else if(CMotionMngobj.bSpecialClick == true && CreateSmall == false)
		{
			proj = CMotionMngobj.cCharRoot.Missile.Missile2Game;
		}
		else if(CMotionMngobj.bSpecialClick == true && CreateSmall == true)
		{
			proj = CMotionMngobj.cCharRoot.Missile.CreateSmallMissile;
		}
		if(ItemUse)
		{
			switch(ItemNum)
			{
			case 2:	//물 파워 //해양 대포	
				proj = Resources.Load("5_Game/1_Prefabs/Missile/Item/Missile_Power") as GameObject; 	
				break;	
			case 5: //미사일 스케일
				proj = Resources.Load("5_Game/1_Prefabs/Missile/Item/Missile_Scale") as GameObject; 	
				break;	
			case 9: //미사일 아이스
				proj = Resources.Load("5_Game/1_Prefabs/Missile/Item/Missile_Ice") as GameObject; 	
				break;	
			case 8: //미사일 포이즌
				proj = Resources.Load("5_Game/1_Prefabs/Missile/Item/Missile_Posion") as GameObject; 	
				break;	
			default:
				proj = CMotionMngobj.cCharRoot.Missile.Missile1Game;
				break;	
			}
		}
		
		temp = Instantiate(proj, pos, Quaternion.identity) as GameObject;
		if(CMotionMngobj.UInfo.nCharNum == 1200 || CMotionMngobj.UInfo.nCharNum == 1201 || CMotionMngobj.UInfo.nCharNum == 1202)
		{
			if(MissileCnt % 2 == 0 && !ItemUse)
			{
				temp.GetComponent<CrossMissile>().CrossPower *= -1;
			}
		}
		temp.name = AIGameName + "_Missile" + MissileCnt;
		temp.transform.parent = gameobj.transform;
		
		Vector3 vTemp = Vector3.zero;
		vTemp.z = 180;
		
		if(UpDown)
		{
			temp.transform.GetChild(0).transform.localEulerAngles = vTemp;
		}
		if(!UpDown)
		{
			temp.transform.GetComponentInChildren<NcBillboard>().m_FrontAxis = NcBillboard.AXIS_TYPE.AXIS_BACK;
		}
		
		temp.GetComponent<CMissileMng>().fPower = fPower;
		temp.GetComponent<CMissileMng>().fAngle = fAngle;
		temp.GetComponent<CMissileMng>().eWho = E_WHO.E_AI;
		
		GameObject gameTail1 = (GameObject)Resources.Load("5_Game/1_Prefabs/Effect/ItemTail/Tail_Powerup") as GameObject;
		GameObject gameTail2 = (GameObject)Resources.Load("5_Game/1_Prefabs/Effect/ItemTail/Teleport_Tail") as GameObject;
		GameObject gameTail3 = (GameObject)Resources.Load("5_Game/1_Prefabs/Effect/ItemTail/Tail_ice") as GameObject;
		GameObject gameTail4 = (GameObject)Resources.Load("5_Game/1_Prefabs/Effect/ItemTail/Tail_Posion") as GameObject;
		
		if(ItemUse)
		{
			switch(ItemNum)
			{
				
			case 3: //텔레포트
				GameObject gameTemp = (GameObject)Instantiate(gameTail2, transform.position, Quaternion.identity);
				gameTemp.GetComponent<Tail>().target = temp.transform;	
			
			break;
			}
			temp.GetComponent<CMissileMng>().ItemMissile = true;
			temp.GetComponent<CMissileMng>().MissileBoom = ItemBoom;
			temp.GetComponent<CMissileMng>().ItemName = (ItemEnum)ItemNum; 
		}
		if (CMotionMngobj.GameMode == E_TT.E_NOT_TIME)
        {
			CCameraTarget.TargetGame = temp;
			CCameraManager.I.SetFree(false);
		}
	}
	//==============================================
	public void CreateMeteorMissile(Vector3 pos, float fPower, float fAngle)
	{
		if(UseNetwork)
		{
			ServerRPCMng.I.CreateMeteorMissileRPC(PhotonTargets.All, pos, fPower, fAngle);
		}
		else if(!UseNetwork)
		{
			// Offline, the meteor is always credited to the local player's object, and nothing
			// happens if that object is missing.
			GameObject gameobj = FindMyObject.I.MeObject;
			if(!gameobj)
				return;
			GameObject temp = null;
			string path = "5_Game/1_Prefabs/Meteor/Missile_Meteor";
			GameObject proj = (GameObject)Resources.Load(path, typeof(GameObject));
			temp = Instantiate(proj, pos, Quaternion.identity) as GameObject;
			temp.GetComponent<CMeteorMissileMng>().fPower = fPower;
			temp.GetComponent<CMeteorMissileMng>().fAngle = fAngle;
			temp.GetComponent<CMeteorMissileMng>().ShotGame = gameobj;
			
			
			// The live-missile count goes up before naming, so with no earlier meteor the first is
			// named with "_Missile1".
			gameobj.GetComponentInChildren<CMotionMng>().MissileLiveCnt += 1;
			
			
			temp.name = gameobj.name + "_Missile" + gameobj.GetComponentInChildren<CMotionMng>().MissileLiveCnt;
		}
	}
	//==============================================
	public void MissileMapOut(string MissileName)
	{
		if(UseNetwork)
		{
			// Online, the RPC goes to PhotonTargets.Others, so the calling client is left out of
			// that broadcast.
			ServerRPCMng.I.MissileMapOutRPC(PhotonTargets.Others, MissileName);
		}
		else if(!UseNetwork)
		{
			GameObject DeleteObj = GameObject.Find(MissileName);
			DestroyObject(DeleteObj);
		}
	}
	//==============================================
	public void SpecialClick(bool use, string id)
	{
		if(UseNetwork)
		{
			ServerRPCMng.I.SpecialClickRPC(PhotonTargets.All, use, id);
		}
		else if(!UseNetwork)
		{
			GameObject gameobj = GameObject.Find(id);
			if(!gameobj)
				return;
			
			CMotionMng CMotionMngobj = gameobj.GetComponentInChildren<CMotionMng>();
			CMotionMngobj.bSpecialClick = use;
			// The special effect appears only when arming the special while nSpecialFire is 0,
			// placed 10 units below the character and 10 units lower on z.
			if(use && CMotionMngobj.cCharRoot.nSpecialFire == 0)
			{
				string path = "5_Game/1_Prefabs/Effect/Special";
				GameObject proj = (GameObject)Resources.Load(path, typeof(GameObject));
				Vector3 tempV3 = new Vector3(gameobj.transform.position.x ,gameobj.transform.position.y - 10, gameobj.transform.position.z - 10 );
				Instantiate(proj, tempV3, Quaternion.identity);
			}
		}
	}
	//==============================================
	public void GameStart()
	{
		if(UseNetwork)
		{
			ServerRPCMng.I.GameStartRPC(PhotonTargets.All);
		}
		else if(!UseNetwork)
		{
			// Offline, GetMasterControl is always true, so wind is set on every offline start;
			// StartClick is cleared after the start sound and text.
			if(I.GetMasterControl())
				JWindMng.I.SetStepWind();
			
			
			GameSoundManager.PlaySound(E_SOUND_GAME.E_SOUND_START);
			GameTextUI.GameTextShow(E_TEXT_GAME.E_TEXT_START);
			
			
			JRoomStartBtn.StartClick = false;
		}
	}
	//==============================================
	public void TurnTime()
	{
		if(UseNetwork)
		{
			ServerRPCMng.I.TurnTimeRPC(PhotonTargets.All);
		}
		else if(!UseNetwork)
		{
			// Offline, the game timer is reset for a new turn.
			JGameTimer.I.InitTurn();
		}
	}
	//==============================================
	public void WinTeam(int nTeam)
	{
		if(UseNetwork)
		{
			ServerRPCMng.I.WinTeamRPC(PhotonTargets.All, nTeam);
		}
		else if(!UseNetwork)
		{
			// The integer is cast straight to E_TEAMCOLOR, so callers must pass a valid team color
			// value.
			TurnManager.I.WinTeam = (E_TEAMCOLOR)nTeam;
		}
	}
	//==============================================
	public void GameSuddenDeath()
	{
		if(UseNetwork)
		{
			ServerRPCMng.I.GameSuddenDeathRPC(PhotonTargets.All);
		}
		else if(!UseNetwork)
		{
			GameTextUI.GameTextShow(E_TEXT_GAME.E_TEXT_HERRYUP);
			// After the hurry-up text, the Sudden flag on FindMyObject is set.
			FindMyObject.I.Sudden = true;
		}
	}
	//==============================================
	public void GameOver()
	{
		if(UseNetwork)
		{
			ServerRPCMng.I.GameOverRPC(PhotonTargets.All);
		}
		else if (!UseNetwork)
		{
            #region Delete Objects

            // Game data is gathered before the result is sent; the win flag is 1 only when
            // TurnManager's winning team matches the local player's team color.
            JGameDataMng.I.SetGameData();
            HEtcMng.I.BattleRequest.SendBattleResult(Mng.I.MeUserInfo.UserTable.user.ToString(), Mng.I.MeUserInfo.BattleIndex.ToString(),
                JGameDataMng.I.TotalDamage, 0, (TurnManager.I.WinTeam == FindMyObject.I.UInfo.eTeamColor) ? 1 : 0);

            HPrefabMng.I.DestroyPrefab("UI/Center_Offset_GameScene(SuddenDeath)(Clone)");

            #endregion
            
			GameTextUI.GameTextShow(E_TEXT_GAME.E_TEXT_GAMEOVER);
			
		}
	}
	//==============================================
	// The reply to the result sent at game over leads to the result scene; in a user battle the
	// master takes the whole room there.
	void OnBattleGameResultSuccess()
	{
		HEtcMng.I.LoadLevelAsync("6_Result");
	}
	void OnUserBattleGameResultSuccess()
	{
		if(GetMasterControl())
			ServerRPCMng.I.ChangeSceneRPC(PhotonTargets.All, 2);
	}
	//==============================================
	public void SetTurnTimeStop(bool stop)
	{
		if(bUseNetwork)
		{
			ServerRPCMng.I.SetTurnTimeStopRPC(PhotonTargets.All, stop);
		}
		else if(!bUseNetwork)
		{
			JGameTimer.I.SetTurnTimeStop(stop);
		}
	}
	//==============================================
	public void SetInfoList()
	{
		// Only the online path does anything; offline the call has no effect.
		if(bUseNetwork)
		{
			ServerRPCMng.I.SetInfoListRPC(PhotonTargets.All);
		}
		else if(!bUseNetwork)
		{
		}
	}
	//==============================================
	public void InitTurn()
	{
		if(bUseNetwork)
		{
			ServerRPCMng.I.InitTurnRPC(PhotonTargets.All);
		}
		else if(!bUseNetwork)
		{
			// Offline reset: the start flag is set again, music stops, turns are reset, and the
			// main camera is freed with OutRoom set.
			JRoomStartBtn.StartClick = true;			
			GameSoundManager.StopBgm();
			TurnManager.I.InitTurn();
            
            Camera.main.gameObject.GetComponent<CCameraManager>().OutRoom = true;
            Camera.main.gameObject.GetComponent<CCameraManager>().SetFree(true);
		}
	}
	//==============================================
	public void ShowCritical(string id)
	{
		if(bUseNetwork)
		{
			ServerRPCMng.I.ShowCriticalRPC(PhotonTargets.All, id);
		}
		else if(!bUseNetwork)
		{
			// Offline, a missing object is ignored; otherwise the critical popup is started by a
			// message to DamageCreateUI.
			GameObject gameObj = GameObject.Find(id);
			if(!gameObj)
				return;
			gameObj.GetComponentInChildren<DamageCreateUI>().SendMessage("ShowCritical");
		}
	}
	//==============================================
	public void Wind(int step)
	{
		if(UseNetwork)
		{
			ServerRPCMng.I.WindRPC(PhotonTargets.All,step);
		}
		else if(!UseNetwork)
		{
			JWindMng.I.SetWindImg(step);
		}
	}
	//==============================================
	public void Observer(string name)
	{
		if(UseNetwork)
		{
			ServerRPCMng.I.ObserverRPC(PhotonTargets.All, name);
		}
		else if(!UseNetwork)
		{
			// The name must match an existing object. The character is set to zero life and marked
			// dead, its "Img" renderer is hidden, and its "CharUI/IDLabelBack" label is
			// deactivated.
			GameObject gameObj = GameObject.Find(name);
			gameObj.GetComponentInChildren<CMotionMng>().cCharRoot.nLife = 0;
			gameObj.GetComponentInChildren<CMotionMng>().bLive = false;
			gameObj.transform.FindChild("Img").GetComponent<MeshRenderer>().enabled = false;	
			gameObj.transform.FindChild("CharUI").FindChild("IDLabelBack").gameObject.SetActiveRecursively(false);
		}
	}
}
