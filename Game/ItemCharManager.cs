/*
 * Tracks each character's item effects turn by turn, using its own copy of the item table taken
 * from ItemManager at Start and indexed by ItemEnum value. RunItemActive marks an item active on
 * the local player's object and sends state-effect and direct-apply requests through
 * ServerFunction. CheckItemActive then applies active items, advances their turn counts and ends
 * them once CurTurn reaches MaxTurn. ApplyItemActive, EndItemActive and StaetEffectActive produce
 * the visible results on a player found by name: life and gauge changes, spawned effect prefabs,
 * and layer switches that hide or show invisible units. Spawned status objects are kept in a list
 * and matched by name when they are removed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Per-item turn state and behaviour flags; arrays of these are indexed by casting an ItemEnum to
/// int.
/// </summary>
[System.Serializable]
public class Item
{
	/// <summary>
	/// Set by RunItemActive and cleared when the item ends or by InitItem; CheckItemActive and
	/// AllEndItemActive skip inactive entries.
	/// </summary>
	public bool Active = false;
	[HideInInspector]
	public bool StateEffectActive = false;
	public bool DirectApplyActive = false;					// 즉시 실행 여부 (모션 코루틴으로 실행시간에 따라 실행되는 아이템(술래공격 등)인지 체크한다.)
	public bool SelfDirectApplyActive = false;				// 자신 즉시 실행 여부 (체력회복 등 '자기 자신'에게 발동되는 즉시발동 아이템을 체크한다.)
	public bool MyTurn;										// 자신의 턴에 실행할 것인지의 여부를 말해준다.				
	/// <summary>
	/// Application count at which the item ends. A direct-apply item with MaxTurn 1 ends inside
	/// RunItemActive right after its first application.
	/// </summary>
	public int MaxTurn;
	[HideInInspector]
	public int CurTurn;
	public ItemEnum ItemName = ItemEnum.MAX_ITEM;
	public bool MissileItem = false;
	public bool MissileItemBoom = false;
	public bool TurnChange = false;							// ex) ICE Ball 발사후 사용자 턴 넘어가면 빙결이 풀린다. 이를 체크
	public int FillTurn = 0;								// 자신 게이지가 x%가 될때 턴 넘기기
	public float FillTime = 0.0f;							// 시간에 의해 턴 넘기기
}

public class ItemCharManager : MonoBehaviour 
{
	public bool ItemClick = false;
	/// <summary>
	/// Replaced in Start by fresh Item objects from ItemManager, so run-state changes here never
	/// reach the shared table.
	/// </summary>
	public Item[] cItemActive = new Item[(int)ItemEnum.MAX_ITEM];	// 자신의 아이템 정보
	/// <summary>
	/// Status objects spawned by StaetEffectActive, named player id plus item name so EndItemActive
	/// can find and destroy them.
	/// </summary>
	private List<GameObject> StateEffect = new List<GameObject>();
	private GameObject PoisonState;
	private GameObject IceState;
	private GameObject SummonEffect;
	private GameObject HealEffect;
	private GameObject DamageEffect;
	private GameObject ShieldEndEffect;
	private GameObject BlindEffect;
	// Use this for initialization
	void Start () 
	{
		// ItemManager.I must find an ItemManager in the scene. This copy must be taken before
		// InitItem runs, so that InitItem resets the copy.
		cItemActive = ItemManager.I.DeepCopy();
		// Prefabs are loaded once here; the Apply, End and State methods instantiate them later,
		// so they need Start to have run first.
		string PrefabName = "5_Game/1_Prefabs/Effect/State/Poison_status";
		PoisonState = Resources.Load(PrefabName, typeof(GameObject)) as GameObject;
		PrefabName = "5_Game/1_Prefabs/Effect/State/Ice_status";
		IceState = Resources.Load(PrefabName, typeof(GameObject)) as GameObject;
		PrefabName = "5_Game/1_Prefabs/Item/Move";
		SummonEffect = Resources.Load(PrefabName, typeof(GameObject)) as GameObject;
		PrefabName = "5_Game/1_Prefabs/Item/Heal";
		HealEffect = Resources.Load(PrefabName, typeof(GameObject)) as GameObject;
		PrefabName = "5_Game/1_Prefabs/Effect/Damage";
		DamageEffect = Resources.Load(PrefabName, typeof(GameObject)) as GameObject;
		PrefabName = "5_Game/1_Prefabs/Item/Shield_end";
		ShieldEndEffect = Resources.Load(PrefabName, typeof(GameObject)) as GameObject;
		PrefabName = "5_Game/1_Prefabs/Item/Ectitem_use";
		BlindEffect = Resources.Load(PrefabName, typeof(GameObject)) as GameObject;
		InitItem();
	}

	// Update is called once per frame
	void Update () 
	{
	
	}

	/// <summary>
	/// 아이템 정보 초기화
	/// </summary>
	public void InitItem()
	{
		// Clears only run state; configuration such as MaxTurn and MyTurn is kept.
		for (int i = 0; i < cItemActive.Length; i++)
		{
			cItemActive[i].Active = false;
			cItemActive[i].CurTurn = 0;
		}
	}

	/// <summary>
	/// Gives an empty name for NULL and for any value without a case.
	/// </summary>
	public void ImgSet(ItemEnum eItem, out string ImgName)
	{
		ImgName = string.Empty;

		switch(eItem)
		{
		case ItemEnum.NULL:
			break;
		case ItemEnum.HEAL:
			ImgName = "icon_item_defense_Heal";
			break;
		case ItemEnum.POWERUP:
			ImgName = "icon_item_attack_damage_up";
			break;
		case ItemEnum.MOVE:
			ImgName = "gamein_item_move_normal";
			break;
		case ItemEnum.STHEAL:
			ImgName = "icon_item_special_stamina";
			break;
		case ItemEnum.SCALEUP:
			ImgName = "icon_item_attack_scale_up";
			break;
		case ItemEnum.HEAL_MISSILE:
			ImgName = "icon_item_defense_heal_missile";
			break;
		case ItemEnum.SUMMON:
			ImgName = "icon_item_special_summon_missile";
			break;
		case ItemEnum.POISON_MISSILE:
			ImgName = "icon_item_attack_poison_missile";
			break;
		case ItemEnum.ICE_MISSILE:
			ImgName = "icon_item_special_freeze_misile";
			break;
		case ItemEnum.SHIELD:
			ImgName = "icon_item_defense_shield";
			break;
		case ItemEnum.INVISIBLE:
			ImgName = "icon_item_defense_invisible";
			break;
		case ItemEnum.BLIND_MISSILE:
			ImgName = "icon_item_special_blind_missile";
			break;
		}

	}

	public ItemEnum GetItemEnum(ushort ItemNum)
	{
		ItemEnum eItem = ItemEnum.NULL;
		// Groups codes by hundreds using integer division: 1150 gives 11, which maps to POWERUP,
		// and 2399 gives 23, which maps to HEAL_MISSILE. Group 10 and any unlisted group give
		// NULL.
		int Num = (int)(ItemNum / 100);

		switch (Num)
		{
		case 10:
			break;
		case 11:
			eItem = ItemEnum.POWERUP;
			break;
		case 12:
			eItem = ItemEnum.SCALEUP;
			break;
		case 13:
			eItem = ItemEnum.POISON_MISSILE;
			break;
		case 20:
			eItem = ItemEnum.HEAL;
			break;
		case 21:
			eItem = ItemEnum.SHIELD;
			break;
		case 22:
			eItem = ItemEnum.INVISIBLE;
			break;
		case 23:
			eItem = ItemEnum.HEAL_MISSILE;
			break;
		case 30:
			eItem = ItemEnum.BLIND_MISSILE;
			break;
		case 31:
			eItem = ItemEnum.SUMMON;
			break;
		case 32:
			eItem = ItemEnum.ICE_MISSILE;
			break;
		case 33:
			eItem = ItemEnum.STHEAL;
			break;
		}

		return eItem;
		
	}

	/// <summary>
	/// 자신의 아이템중 실행될 정보를 설정한다
	/// </summary>
	/// <param name="eItem">발동될 아이템 종류</param>
	public void RunItemActive(ItemEnum eItem, string Id)
	{
		Item PActive = cItemActive[(int)eItem];
		// Id must name a scene object. Only when it is the local player's object is the item
		// activated, so calls for other characters change nothing.
		GameObject obj = GameObject.Find(Id);
		CMotionMng cMotionMng = obj.GetComponentInChildren<CMotionMng>();

		if(FindMyObject.I.MeObject == obj)
		{
			PActive.Active = true;
			PActive.CurTurn = 0;
			// A repeat activation while the item is running resets CurTurn but does not request a
			// second state effect.
			if(!PActive.StateEffectActive)
			{
				ServerFunction.I.StateEffectActive((int)PActive.ItemName, transform.name);
			}
			PActive.StateEffectActive = true;
			
			if(PActive.DirectApplyActive)
			{
				ServerFunction.I.ApplyItemActive((int)PActive.ItemName, transform.name);
				if(PActive.Active)
				{
					// The direct application counts as the first turn. With MaxTurn 3 the item
					// stays active, and CheckItemActive applies it twice more before ending it.
					PActive.CurTurn = 1;
					if(PActive.CurTurn >= PActive.MaxTurn)
					{
						PActive.Active = false;
						PActive.CurTurn = 0;
						ServerFunction.I.EndItemActive((int)PActive.ItemName, transform.name);
					}
				}
			}
		}
	}

	/// <summary>
	/// 아이템의 정보 리스트를 체크하여 발동되어 있는 아이템이 있으면
	/// 턴이 지날때마다 발동해준다
	/// </summary>
	public void CheckItemActive()
	{
		// Each call handles every active item once: apply it, advance CurTurn, then end it if its
		// count is reached.
		Item PActive;
		// 자신의 아이템 리스트를 체크.(발동되어있는지를 체크)킨다
		for (int j = 0; j < cItemActive.Length; j++)
		{
			PActive = cItemActive[j];
			if (!PActive.Active)
			{
				continue;
			}


			/// <summary>
			/// MyTurn = false가 VIP
			/// </summary>
			if (!PActive.MyTurn)
			{
				// With an active shield, every item except POISON_MISSILE still applies. Poison
				// instead uses up an active INVISIBLE and then the shield, and each counts one
				// turn. With only a shield, the poison itself is not applied, the shield is
				// consumed and CurTurn advances by 1. With both shield and invisibility it
				// advances by 2.
				if (!cItemActive[(int)ItemEnum.SHIELD].Active)
				{
					ServerFunction.I.ApplyItemActive(j, transform.name);
					// 해당아이템이 발동하다가 중지됨으로 발동시간을 증가시킨다.
					PActive.CurTurn += 1;
				}
				else if (cItemActive[(int)ItemEnum.SHIELD].Active)
				{
					if (PActive.ItemName != ItemEnum.POISON_MISSILE)
					{
						ServerFunction.I.ApplyItemActive(j, transform.name);
						PActive.CurTurn += 1;
					}
					else if (PActive.ItemName == ItemEnum.POISON_MISSILE)
					{
						if (cItemActive[(int)ItemEnum.INVISIBLE].Active)
						{
							ServerFunction.I.ApplyItemActive(j, transform.name);
							ServerFunction.I.EndItemActive((int)ItemEnum.INVISIBLE, transform.name);
							PActive.CurTurn += 1;
						}
						if (cItemActive[(int)ItemEnum.SHIELD].Active)
						{
							FindMyObject.I.MeObject.GetComponentInChildren<CMotionMng>().bShield = false;
							ServerFunction.I.ApplyItemActive((int)ItemEnum.SHIELD, transform.name);
							ServerFunction.I.EndItemActive((int)ItemEnum.SHIELD, transform.name);
							PActive.CurTurn += 1;
						}

					}
				}
			}
			/// <summary>
			/// MyTurn 전용 아이템
			/// </summary>
			if(PActive.MyTurn )
			{
				if((TurnManager.I.GetNowTurn() == FindMyObject.I.MeObject))
				{
					// Same shield and poison handling as the branch above.
					if (!cItemActive[(int)ItemEnum.SHIELD].Active)
					{
						ServerFunction.I.ApplyItemActive(j, transform.name);
						// 해당아이템이 발동하다가 중지됨으로 발동시간을 증가시킨다.
						PActive.CurTurn += 1;
					}
					else if (cItemActive[(int)ItemEnum.SHIELD].Active)
					{
						if (PActive.ItemName != ItemEnum.POISON_MISSILE)
						{
							ServerFunction.I.ApplyItemActive(j, transform.name);
							PActive.CurTurn += 1;
						}
						else if (PActive.ItemName == ItemEnum.POISON_MISSILE)
						{
							if (cItemActive[(int)ItemEnum.INVISIBLE].Active)
							{
								ServerFunction.I.ApplyItemActive(j, transform.name);
								ServerFunction.I.EndItemActive((int)ItemEnum.INVISIBLE, transform.name);
								PActive.CurTurn += 1;
							}
							if (cItemActive[(int)ItemEnum.SHIELD].Active)
							{
								FindMyObject.I.MeObject.GetComponentInChildren<CMotionMng>().bShield = false;
								ServerFunction.I.ApplyItemActive((int)ItemEnum.SHIELD, transform.name);
								ServerFunction.I.EndItemActive((int)ItemEnum.SHIELD, transform.name);
								PActive.CurTurn += 1;
							}

						}
					}
				
				}
			}

			//턴이 끝나면 실행횟수가 있으면 증가해준다
			// 최대 횟수가 되면
			if (PActive.CurTurn >= PActive.MaxTurn)
			{
				PActive.Active = false;
				PActive.CurTurn = 0;
				ServerFunction.I.EndItemActive((int)PActive.ItemName, transform.name);
			}
		}
	}

	/// <summary>
	/// 아이템 실행 하는 곳
	/// </summary>
	/// <param name="eItem">발동될 아이템 종류</param>
	public void ApplyItemActive(ItemEnum eItem, string Id)
	{
		// The player object needs CMotionMng and CItemStartEffect children; effects spawn at the
		// ItemEffectFront position.
		GameObject player = GameObject.Find(Id);
		CMotionMng cMotionMng = player.GetComponentInChildren<CMotionMng>();
		GameObject ItemEffectFront = player.GetComponentInChildren<CItemStartEffect>().ItemEffectFront;
		GameObject ItemEffectBack = player.GetComponentInChildren<CItemStartEffect>().ItemEffectBack;
		Vector3 FrontPos = player.GetComponentInChildren<CItemStartEffect>().ItemEffectFront.transform.position;
		Vector3 BackPos = player.GetComponentInChildren<CItemStartEffect>().ItemEffectBack.transform.position;
		Item PActive = cItemActive[(int)eItem];

		switch (eItem)
		{
		case ItemEnum.NULL:
			break;
		case ItemEnum.HEAL:
			// HEAL restores half of max life. Example: max 1000 and life 800 give Val 500 and
			// tempHp 1300 > max, so the popup shows 200 and life is clamped to 1000. At full life
			// no popup is shown.
			int max = cMotionMng.cCharRoot.nMaxLife;
			int Val = max / 2;

			int tempHp = cMotionMng.cCharRoot.nLife + Val;
			if (cMotionMng.cCharRoot.nLife < max)
			{
				if (tempHp > max)
				{
					player.GetComponentInChildren<DamageCreateUI>().SendMessage("ShowDamage", max - cMotionMng.cCharRoot.nLife);
				}
				else
				{
					player.GetComponentInChildren<DamageCreateUI>().SendMessage("ShowDamage", Val);
				}
			}
			cMotionMng.cCharRoot.nLife += Val;
			// Checked before the clamp below, so it compares the unclamped life.
			if (cMotionMng.cCharRoot.nLife > 300)
			{
				cMotionMng.cSpriteCtrl.PlayAnimation("stand");
			}
			if (cMotionMng.cCharRoot.nLife > max)
			{
				cMotionMng.cCharRoot.nLife = max;
			}
			break;
		case ItemEnum.STHEAL:
			if(FindMyObject.I.MeObject == player)
			{
				// Only the local player's gauge changes. Half of the max state is added and
				// clamped, and any stun is cleared. Example: max 100, gauge 70 gives 120, clamped
				// to 100.
				StateGauge Gauge = GameObject.Find("MoveGauge").GetComponent<StateGauge>();
				float max1 = cMotionMng.cCharRoot.GaugeBar.MaxState;
				float State = Gauge.NowStateGuage;
				float Val1 = cMotionMng.cCharRoot.GaugeBar.MaxState * 0.5f;

				State += Val1;
				if(Gauge.Stun)
				{
					Gauge.Stun = false;
				}
				if (State > max1)
				{
					State = max1;
				}
			
				Gauge.NowStateGuage = State;
			}
			break;
		case ItemEnum.SUMMON:
			// The camera follows the player on every client, but only the local player's own
			// object sends the summon request, passing this manager's game object.
			if(FindMyObject.I.MeObject == player)
			{
				ServerFunction.I.SummonUser(this.gameObject);
			}
			CCameraTarget.TargetGame = player;
			CCameraManager.I.SetFree(false);
			break;

		case ItemEnum.HEAL_MISSILE:
			{
				int PlayerMaxLife = cMotionMng.cCharRoot.nMaxLife;
				// Heal missile adds one eighth of max life, clamped to max.
				int HealValue = PlayerMaxLife / 8;

				cMotionMng.cCharRoot.nLife += HealValue;

				if (cMotionMng.cCharRoot.nLife > PlayerMaxLife)
				{
					cMotionMng.cCharRoot.nLife = PlayerMaxLife;
				}

				// The popup shows the full HealValue even when the clamp above reduces the actual
				// gain.
				player.GetComponentInChildren<DamageCreateUI>().SendMessage("ShowDamage", HealValue);
				Instantiate(HealEffect, FrontPos, Quaternion.identity);
			}
			break;
		case ItemEnum.POISON_MISSILE:
			int MaxLife = cMotionMng.cCharRoot.nMaxLife;
			// One eighth of max life by integer division: max 1000 removes 125, shown as -125.
			// This method applies no lower bound to life.
			int ApplyValue = MaxLife / 8;

			cMotionMng.cCharRoot.nLife -= ApplyValue;

			player.GetComponentInChildren<DamageCreateUI>().SendMessage("ShowDamage", -1 * ApplyValue);
			Instantiate(DamageEffect, FrontPos, Quaternion.identity);
			break;
		case ItemEnum.ICE_MISSILE:
			// Only the local gauge freezes: it is emptied, stopped and stunned until EndItemActive
			// reinitialises it.
			if(FindMyObject.I.MeObject == player)
			{
				cMotionMng.MoveGauge.NowStateGuage = 0.0f;
				cMotionMng.MoveGauge.GaugeDir = E_GAUGE_DIR.E_STOP;
				cMotionMng.MoveGauge.Stun = true;
			}
			break;
		case ItemEnum.SHIELD:
			// When CheckItemActive has already cleared bShield before applying SHIELD, this shows
			// a 0 popup with the damage and shield-end effects.
			if(!cMotionMng.bShield)
			{
				player.GetComponentInChildren<DamageCreateUI>().SendMessage("ShowDamage", 0);
				Instantiate(DamageEffect, FrontPos, Quaternion.identity);
				Instantiate(ShieldEndEffect, FrontPos, Quaternion.identity);
			}
			break;
		case ItemEnum.INVISIBLE:
			// Only the first application (CurTurn 0) starts the one-second delay after which
			// WaitInvisible hides the player.
			if(PActive.CurTurn == 0)
			{
				StartCoroutine(WaitInvisible(1f, player));
			}
			break;
		case ItemEnum.BLIND_MISSILE:
			// The blind overlay is created only on the first application and only for the local
			// player.
			if(PActive.CurTurn == 0 && FindMyObject.I.MeObject == player)
			{
				Instantiate(BlindEffect, FrontPos, Quaternion.identity);
				Mng.I.CreatePrefab("16_CenterIn[GameScene]", "Prefabs/Eltetro/Game/GameScene/", "Center_Offset_GameScene(BlindEffect)", 0.0f, 1.5f);
			}
			break;
		}
	}

	/// <summary>
	/// 자신의 아이템중 실행된 정보를 초기화 한다.
	/// </summary>
	/// <param name="eItem">발동될 아이템 종류</param>
	public void EndItemActive(ItemEnum eItem, string Id)
	{
		GameObject player = GameObject.Find(Id);
		CMotionMng cMotionMng = player.GetComponentInChildren<CMotionMng>();
		GameObject ItemEffectFront = player.GetComponentInChildren<CItemStartEffect>().ItemEffectFront;
		GameObject ItemEffectBack = player.GetComponentInChildren<CItemStartEffect>().ItemEffectBack;
		Vector3 FrontPos = player.GetComponentInChildren<CItemStartEffect>().ItemEffectFront.transform.position;
		Vector3 BackPos = player.GetComponentInChildren<CItemStartEffect>().ItemEffectBack.transform.position;
		Item PActive = cItemActive[(int)eItem];
		string PreFix = string.Empty;

		// Only the local object's table is activated by RunItemActive, so only the local player's
		// run state is reset here.
		if(FindMyObject.I.MeObject == player)
		{
			PActive.Active = false;
			PActive.CurTurn = 0;
			PActive.StateEffectActive = false;
		}

		switch (eItem)
		{
		case ItemEnum.NULL:
			break;
		case ItemEnum.HEAL_MISSILE:
			break;
		case ItemEnum.POISON_MISSILE:
			// POISON_MISSILE and ICE_MISSILE rebuild the name StaetEffectActive gave their status
			// object, so the loop below can destroy it.
			PreFix = Id + eItem.ToString();
			break;
		case ItemEnum.ICE_MISSILE:
			if(FindMyObject.I.MeObject == player)
			{
				FindMyObject.I.MeObject.GetComponentInChildren<CMotionMng>().MoveGauge.InitGauge();
			}
			PreFix = Id + eItem.ToString();
			break;
		case ItemEnum.SHIELD:
			// Cleared for any player, local or remote.
			cMotionMng.bShield = false;
			break;
		case ItemEnum.INVISIBLE:
			// Restores the Unit layer on the player and its Img child, reversing WaitInvisible. In
			// E_OT01 mode this applies to every player except the local one; in team play, to
			// players whose team differs from the local player's.
			if(Mng.I.MeUserInfo.cRoomInfo.eOneTeam == E_OT.E_OT01 && FindMyObject.I.MeObject != player)
			{
				player.layer = LayerMask.NameToLayer("Unit");
				player.transform.FindChild("Img").gameObject.layer = LayerMask.NameToLayer("Unit");
			}
			if(Mng.I.MeUserInfo.cRoomInfo.eOneTeam == E_OT.E_TEAMPLAY)
			{
				/// 없어질 애가 내 것이 아니고, 없어질 애가 내 팀이 아니면 Unit Layer로 (Red상태일 때 적군을 보이게 하기 위해서)
				if(FindMyObject.I.MeObject.GetComponent<UserInfo>().eTeamColor !=
					player.GetComponent<UserInfo>().eTeamColor)
				{
					player.layer = LayerMask.NameToLayer("Unit");
					player.transform.FindChild("Img").gameObject.layer = LayerMask.NameToLayer("Unit");
				}
			}	
			break;
		case ItemEnum.BLIND_MISSILE:
			if(FindMyObject.I.MeObject == player)
			{
			}
			break;
		}

		if(PreFix != null)
		{
			// Only the first match is destroyed. The break right after Remove keeps the loop from
			// running over the shifted list.
			for(int i = 0; i < StateEffect.Count; i++)
			{
				if(StateEffect[i].name == PreFix)
				{
					DestroyObject(StateEffect[i]);
					StateEffect.Remove(StateEffect[i]);

					break;
				}
			}
		}
	}

	/// <summary>
	/// Spawns status visuals only for POISON_MISSILE and ICE_MISSILE, parented to ItemEffectFront
	/// so they move with the player. Each call adds another object, and each EndItemActive removes
	/// one.
	/// </summary>
	public void StaetEffectActive(ItemEnum eItem, string Id)
	{
		GameObject player = GameObject.Find(Id);
		CMotionMng cMotionMng = player.GetComponentInChildren<CMotionMng>();
		GameObject ItemEffectFront = player.GetComponentInChildren<CItemStartEffect>().ItemEffectFront;
		GameObject ItemEffectBack = player.GetComponentInChildren<CItemStartEffect>().ItemEffectBack;
		Vector3 FrontPos = player.GetComponentInChildren<CItemStartEffect>().ItemEffectFront.transform.position;
		Vector3 BackPos = player.GetComponentInChildren<CItemStartEffect>().ItemEffectBack.transform.position;
		Item PActive = cItemActive[(int)eItem];

		switch (eItem)
		{
		case ItemEnum.NULL:
			break;
		case ItemEnum.HEAL_MISSILE:
			break;
		case ItemEnum.POISON_MISSILE:
			GameObject Poison = Instantiate(PoisonState, FrontPos, Quaternion.identity) as GameObject;
			Poison.name = Id + eItem.ToString();
			Poison.transform.parent = ItemEffectFront.transform;
			StateEffect.Add(Poison);
			break;
		case ItemEnum.ICE_MISSILE:
			GameObject Ice = Instantiate(IceState, FrontPos, Quaternion.identity) as GameObject;
			Ice.name = Id + eItem.ToString();
			Ice.transform.parent = ItemEffectFront.transform;
			StateEffect.Add(Ice);
			break;
		}
	}

	/// <summary>
	/// 자신의 아이템중 실행된 것이 있으면 초기화 한다
	/// </summary>
	public void AllEndItemActive()
	{
		Item PActive;
		// Sends an end request through ServerFunction for each item still active on this
		// character, identified by its ItemName.
		for (int j = 0; j < cItemActive.Length; j++)
		{
			PActive = cItemActive[j];
			if(PActive.Active)
			{
				ServerFunction.I.EndItemActive((int)PActive.ItemName, transform.name);
			}
		}
		
	}

	/// <summary>
	/// After the delay, moves the player and its Img child to the HideUnit layer under the same
	/// mode and team rules EndItemActive uses to move them back. The local player and teammates
	/// keep their layer.
	/// </summary>
	IEnumerator WaitInvisible(float _waitTime, GameObject player)
	{
		yield return new WaitForSeconds(_waitTime);

		if(Mng.I.MeUserInfo.cRoomInfo.eOneTeam == E_OT.E_OT01 && FindMyObject.I.MeObject != player)
		{
			player.layer = LayerMask.NameToLayer("HideUnit");
			player.transform.FindChild("Img").gameObject.layer = LayerMask.NameToLayer("HideUnit");
		}
		if(Mng.I.MeUserInfo.cRoomInfo.eOneTeam == E_OT.E_TEAMPLAY)
		{
			if(FindMyObject.I.MeObject.GetComponent<UserInfo>().eTeamColor !=
				player.GetComponent<UserInfo>().eTeamColor)
			{
				player.layer = LayerMask.NameToLayer("HideUnit");
				player.transform.FindChild("Img").gameObject.layer = LayerMask.NameToLayer("HideUnit");
			}
		}	
	}
}
