/*
 * Runs the timed item effects for one AI-driven unit, keeping its own table of item state indexed
 * by ItemEnum. Start copies that table from ItemManager, loads the effect prefabs and resets every
 * entry, so it must run before the other methods. RunItemActive switches an item on; on the master
 * client it sends state-effect, apply and end requests through ServerFunction. CheckItemActive is
 * the per-turn tick: it applies each active item, counts its turns and ends it at MaxTurn, with
 * special rules for poison against a shield or invisibility. ApplyItemActive, EndItemActive and
 * StaetEffectActive do the visible work on the object found by name, and the StateEffect list
 * links spawned status visuals to their removal.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ItemAIManager : MonoBehaviour {

    //비주얼
    public bool ItemClick;
	private GameObject PoisonState;
	private GameObject IceState;
	private GameObject SummonEffect;
	private GameObject HealEffect;
    private GameObject DamageEffect;
    private GameObject ShieldEndEffect;
    private GameObject BlindEffect;

	/// <summary>
	/// Every access casts an ItemEnum to int to index this array. Start replaces these 13 slots
	/// with whatever ItemManager.I.DeepCopy returns, so from then on that array's length bounds
	/// every loop here.
	/// </summary>
	public Item[] cItemActive = new Item[13];

	/// <summary>
	/// Holds the status visuals that StaetEffectActive spawns. Each is named Id plus the enum name,
	/// so EndItemActive can find and destroy the matching one.
	/// </summary>
	List<GameObject> StateEffect = new List<GameObject>();

	// Use this for initialization
	void Start () {

		//itemactive 값 복사
		cItemActive = ItemManager.I.DeepCopy ();		

        // These paths are relative to a Resources folder. Resources.Load returns null when a path
        // matches no asset, and a later Instantiate of that prefab would then fail.
        string ResourceStr = "5_Game/1_Prefabs/Effect/State/Poison_status";
		PoisonState = (GameObject)Resources.Load (ResourceStr, typeof(GameObject));

		ResourceStr = "5_Game/1_Prefabs/Effect/State/Ice_status";
		IceState = (GameObject)Resources.Load ( ResourceStr, typeof(GameObject));

		ResourceStr = "5_Game/1_Prefabs/Item/Move";
		SummonEffect = (GameObject)Resources.Load (ResourceStr, typeof(GameObject));

		ResourceStr = "5_Game/1_Prefabs/Item/Heal";
		HealEffect = (GameObject)Resources.Load (ResourceStr, typeof(GameObject));

        ResourceStr = "5_Game/1_Prefabs/Effect/Damage";
        DamageEffect = (GameObject)Resources.Load(ResourceStr, typeof(GameObject));

        ResourceStr = "5_Game/1_Prefabs/Item/Shield_end";
        ShieldEndEffect = (GameObject)Resources.Load(ResourceStr, typeof(GameObject));

        ResourceStr = "5_Game/1_Prefabs/Item/Ectitem_use";
        BlindEffect = (GameObject)Resources.Load(ResourceStr, typeof(GameObject));

        // Runs after the copy so the new table starts with no item active and every turn counter
        // at zero.
        InitItem ();
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Only Active and CurTurn are reset. StateEffectActive, DirectApplyActive, MaxTurn and MyTurn
	/// keep whatever the copied entries hold.
	/// </summary>
	public void InitItem()	
	{
		for (int i = 0; i < cItemActive.Length; ++i) 
		{
			cItemActive [i].Active = false;
			cItemActive [i].CurTurn = 0;
		}
	}

	/// <summary>
	/// Maps an item to its icon sprite name. NULL, MOVE and any value not listed leave ImgName as
	/// string.Empty.
	/// </summary>
	public void ImgSet(ItemEnum eItem,out string ImgName)
	{
		ImgName = string.Empty;

		switch (eItem) 
		{
		case ItemEnum.NULL:
			{

			}
			break;
		case ItemEnum.HEAL:
			{
				ImgName = "icon_item_defense_Heal";
			}
			break;
		case ItemEnum.POWERUP:
			{
				ImgName = "icon_item_attack_damage_up";
			}
			break;
		case ItemEnum.MOVE:
			{
				ImgName = "gamein_item_move_normal";
			}
			break;
		case ItemEnum.STHEAL:
			{
				ImgName = "icon_item_special_stamina";
			}
			break;
		case ItemEnum.SCALEUP:
			{
				ImgName = "icon_item_attack_scale_up";
			}
			break;
		case ItemEnum.HEAL_MISSILE:
			{
				ImgName = "icon_item_defense_heal_missile";
			}
			break;
		case ItemEnum.SUMMON:
			{	
				ImgName = "icon_item_special_summon_missile";
			}
			break;
		case ItemEnum.POISON_MISSILE:
			{
				ImgName = "icon_item_attack_poison_missile";
			}
			break;
		case ItemEnum.ICE_MISSILE:
			{
				ImgName = "icon_item_special_freeze_misile";
			}
			break;
		case ItemEnum.SHIELD:
			{
				ImgName = "icon_item_defense_shield";
			}
			break;
		case ItemEnum.INVISIBLE:
			{
				ImgName = "icon_item_defense_invisible";
			}
			break;
        case ItemEnum.BLIND_MISSILE:
            {
                ImgName = "icon_item_special_blind_missile";
            }
            break;
		}
	}

	/// <summary>
	/// Uses the hundreds of the item number as its category, so the last two digits pick nothing.
	/// For example 1305 / 100 = 13 gives POISON_MISSILE and 2099 / 100 = 20 gives HEAL. Category 10
	/// and every unlisted value return NULL, and MOVE is never produced.
	/// </summary>
	public ItemEnum GetItemEnum( ushort ItemNum)
	{
		ItemEnum eItem = ItemEnum.NULL;

		int Check = ItemNum / 100;
		switch (Check) 
		{
		case 10:
			{
			}
			break;
		case 11:
			{
				eItem = ItemEnum.POWERUP;
			}
			break;
		case 12:
			{
				eItem = ItemEnum.SCALEUP;
			}
			break;
		case 13:
			{
				eItem = ItemEnum.POISON_MISSILE ;
			}
			break;
		case 20:
			{
				eItem = ItemEnum.HEAL ;
			}
			break;
		case 21:
			{
				eItem = ItemEnum.SHIELD ;
			}
			break;
		case 22:
			{
				eItem = ItemEnum.INVISIBLE ;
			}
			break;
		case 23:
			{
				eItem = ItemEnum.HEAL_MISSILE ;
			}
			break;
		case 30:
			{
				eItem = ItemEnum.BLIND_MISSILE ;
			}
			break;
		case 31:
			{
				eItem = ItemEnum.SUMMON ;
			}
			break;
		case 32:
			{
				eItem = ItemEnum.ICE_MISSILE ;
			}
			break;
		case 33:
			{
				eItem = ItemEnum.STHEAL ;
			}
			break;
		}

		return eItem;
	}


	/// <summary>
	/// Acts only when the named object's CMotionMng reports E_AI and this client holds master
	/// control; otherwise the call does nothing. The ServerFunction requests carry
	/// this.transform.name, not Id.
	/// </summary>
	public void RunItemActive(ItemEnum eItem,string Id)
	{
		Item ItemActive = cItemActive[(int)eItem];
		// GameObject.Find returns null when no object has this name, and the next line would then
		// throw.
		GameObject pGameObject = GameObject.Find (Id);
		CMotionMng pPlayerMotion = pGameObject.GetComponentInChildren<CMotionMng> ();

        if (pPlayerMotion.eWho == E_WHO.E_AI)
        {

            if (ServerFunction.I.GetMasterControl())
            {
                ItemActive.Active = true;
                ItemActive.CurTurn = 0;

                // The flag keeps the state-effect request to one, even if the item is switched on
                // again while its visual is still showing.
                if (!ItemActive.StateEffectActive)
                {
                    ServerFunction.I.StateEffectActive((int)ItemActive.ItemName, this.transform.name);
                }

                ItemActive.StateEffectActive = true;

                if (ItemActive.DirectApplyActive)
                {
                    ServerFunction.I.ApplyItemActive((int)ItemActive.ItemName, this.transform.name);

                    // A direct-apply item counts its immediate use as turn 1. With MaxTurn 1 it
                    // ends right here. With MaxTurn 3 it stays active at CurTurn 1 and
                    // CheckItemActive finishes the remaining turns.
                    if (ItemActive.Active)
                    {
                        ItemActive.CurTurn = 1;

                        if (ItemActive.CurTurn >= ItemActive.MaxTurn)
                        {

                            ItemActive.Active = false;
                            ItemActive.CurTurn = 0;

                            ServerFunction.I.EndItemActive((int)ItemActive.ItemName, this.transform.name);
                        }
                    }
                }
            }

        }
	}

	/// <summary>
	/// Items whose MyTurn is false tick on every call. Items whose MyTurn is true tick only when
	/// TurnManager says it is this object's turn. Both branches share the same shield rules, and
	/// the expiry check after them runs for every active item.
	/// </summary>
	public void CheckItemActive()
	{
		for (int Jam = 0; Jam < cItemActive.Length; ++Jam) 
		{
			Item ItemActive = cItemActive [Jam];

			if (ItemActive.Active) 
			{ 
				//내 턴이 아닌데 아이템이 활성화 된 경우
				if (!ItemActive.MyTurn ) 
				{
                    // With no active shield, the item is applied and one turn is counted.
                    if (cItemActive[(int)ItemEnum.SHIELD].Active == false)
                    {
                        ServerFunction.I.ApplyItemActive(Jam, this.transform.name);

                        ItemActive.CurTurn++;
                    }
                    else if (cItemActive[(int)ItemEnum.SHIELD].Active == true)
                    {
                        // While a shield is up, every item except poison still applies and counts
                        // normally. Poison is routed into the blocks below instead.
                        if (ItemActive.ItemName != ItemEnum.POISON_MISSILE)
                        {
                            ServerFunction.I.ApplyItemActive(Jam, this.transform.name);

                            ItemActive.CurTurn++;
                        }
                        else if (ItemActive.ItemName == ItemEnum.POISON_MISSILE)
                        {
                            // If invisibility is active, poison still lands, invisibility is ended
                            // and the turn counts.
                            if (cItemActive[(int)ItemEnum.INVISIBLE].Active == true)
                            {
                                ServerFunction.I.ApplyItemActive(Jam, this.transform.name);
                                ServerFunction.I.EndItemActive((int)ItemEnum.INVISIBLE, this.transform.name);
                                ItemActive.CurTurn++;
                            }

                            // If the shield is up, the poison itself is not applied; it breaks the
                            // shield instead. When both invisibility and the shield are active,
                            // CurTurn can advance twice in one call.
                            if (cItemActive[(int)ItemEnum.SHIELD].Active == true)
                            {
                                // bShield is cleared before the shield apply request. The SHIELD
                                // case of ApplyItemActive plays its break effects only when
                                // bShield is false.
                                this.transform.GetComponentInChildren<CMotionMng>().bShield = false;
                                ServerFunction.I.ApplyItemActive((int)ItemEnum.SHIELD, this.transform.name);
                                ServerFunction.I.EndItemActive((int)ItemEnum.SHIELD, this.transform.name);
                                ItemActive.CurTurn++;
                            }
                        }
                    }
				}
				// Unlike the branch above, this one also requires TurnManager's current turn
				// object to be this very object.
				if (ItemActive.MyTurn && TurnManager.I.GetNowTurn()==this.transform.gameObject) 
				{
					// 내턴인데 아이템이 활성화 된 경우
                    if ( cItemActive[ (int)ItemEnum.SHIELD ].Active == false)
                    {
                        ServerFunction.I.ApplyItemActive(Jam, this.transform.name);

                        ItemActive.CurTurn++;
					}
                    else if (cItemActive[(int)ItemEnum.SHIELD].Active == true)
                    {
                        if (ItemActive.ItemName != ItemEnum.POISON_MISSILE)
                        {
                            ServerFunction.I.ApplyItemActive(Jam, this.transform.name);

                            ItemActive.CurTurn++;
                        }
                        else if (ItemActive.ItemName == ItemEnum.POISON_MISSILE)
                        {
                            if (cItemActive[(int)ItemEnum.INVISIBLE].Active == true)
                            {
                                ServerFunction.I.ApplyItemActive(Jam, this.transform.name);
                                ServerFunction.I.EndItemActive((int)ItemEnum.INVISIBLE, this.transform.name);
                                ItemActive.CurTurn++;
                            }

                            if (cItemActive[(int)ItemEnum.SHIELD].Active == true)
                            {
                                this.transform.GetComponentInChildren<CMotionMng>().bShield = false;
                                ServerFunction.I.ApplyItemActive((int)ItemEnum.SHIELD, this.transform.name);
                                ServerFunction.I.EndItemActive((int)ItemEnum.SHIELD, this.transform.name);
                                ItemActive.CurTurn++;
                            }
                        }
                    }
                }


               // Expiry for both branches. For example, with MaxTurn 3 the third counted tick sets
               // CurTurn to 3; the entry is then reset here and an end request is sent.
               if(ItemActive.CurTurn >= ItemActive.MaxTurn)
               {
						
					ItemActive.Active = false;
					ItemActive.CurTurn = 0;

                    ServerFunction.I.EndItemActive((int)ItemActive.ItemName, this.transform.name);
				}
			}
		}
	}

    /// <summary>
    /// Carries out one application of an item on the object named Id. The effect anchors come from
    /// its CItemStartEffect. This component's own table entry supplies CurTurn for the first-use
    /// checks of INVISIBLE and BLIND_MISSILE.
    /// </summary>
    public void ApplyItemActive(ItemEnum eItem,string Id)
    {
		GameObject pGameObject = GameObject.Find (Id);
		CMotionMng pPlayerMotion = pGameObject.GetComponentInChildren<CMotionMng> ();	 
		GameObject EffectFront = pGameObject.GetComponentInChildren<CItemStartEffect> ().ItemEffectFront;
		GameObject EffectBack = pGameObject.GetComponentInChildren<CItemStartEffect> ().ItemEffectBack;
		Vector3 vFront = pGameObject.GetComponentInChildren<CItemStartEffect> ().ItemEffectFront.transform.position;
		Vector3 vBack = pGameObject.GetComponentInChildren<CItemStartEffect> ().ItemEffectBack.transform.position;

		Item ItemActive = cItemActive[(int)eItem];

		switch (eItem) {
		case ItemEnum.NULL:
			{

			}
			break;
		case ItemEnum.HEAL:
			{
				int MaxLife = pPlayerMotion.cCharRoot.nMaxLife;
				// Heals half of max life with integer division. With MaxLife 1000 and nLife 700,
				// HealPt is 500; since 1200 would pass the max, 300 is shown and life is clamped
				// back to 1000 below. At full life no number is shown.
				int HealPt = MaxLife / 2;

				if (pPlayerMotion.cCharRoot.nLife < MaxLife) 
				{
					if (pPlayerMotion.cCharRoot.nLife + HealPt > MaxLife)
					{
						pGameObject.GetComponentInChildren<DamageCreateUI>().SendMessage ("ShowDamage", (MaxLife - pPlayerMotion.cCharRoot.nLife));
					}
					else
					{
						pGameObject.GetComponentInChildren<DamageCreateUI>().SendMessage ("ShowDamage", HealPt);
					}
				}
								
				pPlayerMotion.cCharRoot.nLife += HealPt;

				//달리는중에 자기장에 닿았다가 회복되서 멈추는경우 달리기로 복귀
				if (pPlayerMotion.cCharRoot.nLife > 300) 
				{
					pPlayerMotion.cSpriteCtrl.PlayAnimation ("stand");
				}

				if (pPlayerMotion.cCharRoot.nLife > MaxLife) 
				{
					pPlayerMotion.cCharRoot.nLife = MaxLife;
				}
			}
			break;
		case ItemEnum.STHEAL:
			{
				// The gauge comes from the scene object named MoveGauge, not from the target. The
				// gain is half of the target's MaxState: with MaxState 100 and a gauge at 70, 70 +
				// 50 = 120 is clamped to 100. Any stun on the gauge is cleared.
				StateGauge ProState = GameObject.Find ("MoveGauge").GetComponent<StateGauge>();

				float MaxState = pPlayerMotion.cCharRoot.GaugeBar.MaxState;
				float NowState = ProState.NowStateGuage;
				float Plus = pPlayerMotion.cCharRoot.GaugeBar.MaxState * 0.5f;


				NowState += Plus;

				if (ProState.Stun) 
				{
					ProState.Stun = false;
				}
				if (NowState > MaxState)
				{
					NowState = MaxState;
				}

				ProState.NowStateGuage = NowState;

			}
			break;
		case ItemEnum.SUMMON:
			{
				// SummonUser is passed this object, but the camera is pointed at the Id object and
				// free camera is switched off. The effect spawns at the back anchor.
				ServerFunction.I.SummonUser (this.gameObject);
				CCameraTarget.TargetGame = pGameObject;
				CCameraManager.I.SetFree (false);
				Instantiate (SummonEffect, vBack, Quaternion.identity);
			}
			break;
		case ItemEnum.HEAL_MISSILE:
			{
				int MaxLife = pPlayerMotion.cCharRoot.nMaxLife;
				// Heals an eighth of max life, so MaxLife 1000 gives 125. The full HealPt is shown
				// even when the clamp below cuts the actual gain.
				int HealPt = MaxLife / 8;

				pPlayerMotion.cCharRoot.nLife += HealPt;

				if (pPlayerMotion.cCharRoot.nLife > MaxLife) 
				{
					pPlayerMotion.cCharRoot.nLife = MaxLife;
				}

				pGameObject.GetComponentInChildren<DamageCreateUI>().SendMessage ("ShowDamage", HealPt);
				Instantiate (HealEffect, vFront, Quaternion.identity);
			}
			break;
		case ItemEnum.POISON_MISSILE:
			{
				int MaxLife = pPlayerMotion.cCharRoot.nMaxLife;
				// Takes an eighth of max life with no lower bound here, and shows it as a negative
				// number.
				int Damage = MaxLife / 8;

				pPlayerMotion.cCharRoot.nLife -= Damage;

				pGameObject.GetComponentInChildren<DamageCreateUI>().SendMessage ("ShowDamage", -1 * Damage);
				Instantiate (DamageEffect, vFront, Quaternion.identity);
			}
			break;

		case ItemEnum.ICE_MISSILE:
			{
				//Ice 는 플레이어가 맞아야 동결되므로 
				if ( this.transform.gameObject == pGameObject) 
				{
					// EndItemActive clears this flag under the same this-object check.
					pGameObject.GetComponentInChildren<CAIControlManager> ().IceItem = true;
				}
			}
			break;


		case ItemEnum.SHIELD:
			{
                // Feedback appears only when bShield is already false, that is once the shield has
                // been broken. It shows a zero damage number, a hit effect and the shield-end
                // effect.
                if (pPlayerMotion.bShield == false)
                {
                    pGameObject.GetComponentInChildren<DamageCreateUI>().SendMessage("ShowDamage", 0);
                    Instantiate(DamageEffect, vFront, Quaternion.identity);
                    Instantiate(ShieldEndEffect, vFront, Quaternion.identity);
                }
			}
			break;

		case ItemEnum.INVISIBLE:
			{
                // Only the first application, at CurTurn 0, starts hiding. Hiding waits one second
                // in WaitInvisible.
                if (ItemActive.CurTurn == 0)
                {
                    StartCoroutine(WaitInvisible(1f, pGameObject));
                }
			}
			break;
        case ItemEnum.BLIND_MISSILE:
            {
                // Only on the first application, and only when the target is the local player's
                // object, so the blind overlay shows only to the player who was hit.
                if (ItemActive.CurTurn == 0 && FindMyObject.I.MeObject == pGameObject)
                {
                    Instantiate(BlindEffect, vFront, Quaternion.identity);

                    Mng.I.CreatePrefab
                    (
                        "16_CenterIn[GameScene]",
                        "Prefabs/Eltetro/Game/GameScene/",
                        "Center_Offset_GameScene(BlindEffect)",
                        0, 1.5f,
                        null
                    );
                }
            }
            break;
		}
    }

    /// <summary>
    /// Undoes an item on the object named Id. It resets this component's table entry only when Id
    /// names this object, then runs item-specific cleanup and removes at most one named status
    /// visual.
    /// </summary>
    public void EndItemActive(ItemEnum eItem,string Id)
    {
		GameObject pGameObject = GameObject.Find (Id);
		CMotionMng pPlayerMotion = pGameObject.GetComponentInChildren<CMotionMng> ();	 
		GameObject EffectFront = pGameObject.GetComponentInChildren<CItemStartEffect> ().ItemEffectFront;
		GameObject EffectBack = pGameObject.GetComponentInChildren<CItemStartEffect> ().ItemEffectBack;
		Vector3 vFront = pGameObject.GetComponentInChildren<CItemStartEffect> ().ItemEffectFront.transform.position;
		Vector3 vBack = pGameObject.GetComponentInChildren<CItemStartEffect> ().ItemEffectBack.transform.position;

		Item ItemActive = cItemActive[(int)eItem];

		string DuringName = string.Empty;

        // An end request for another object leaves this component's entry for that item untouched.
        if (this.transform.gameObject == pGameObject) 
		{
			ItemActive.Active = false;
			ItemActive.CurTurn = 0;
			ItemActive.StateEffectActive = false;
		}

        switch (eItem) 
        {
		case ItemEnum.NULL:
			{
				

			}
			break;
		case ItemEnum.HEAL_MISSILE:
			{
			}
			break;
		case ItemEnum.POISON_MISSILE:
			{
				//독이 지속되는 이펙트 삭제
				DuringName = Id+"POISON_MISSILE";
			}
			break;
		case ItemEnum.ICE_MISSILE:
			{
				if ( this.transform.gameObject == pGameObject) 
				{
					pGameObject.GetComponentInChildren<CAIControlManager> ().IceItem = false;
				}
				DuringName = Id+"ICE_MISSILE";
			}
			break;


		case ItemEnum.SHIELD:
			{
				pPlayerMotion.bShield = false;
			}
			break;

		case ItemEnum.INVISIBLE:
			{
                // Puts the unit back on the Unit layer under the same viewer conditions under
                // which WaitInvisible hid it: in single mode for everyone but its owner, in team
                // play for other teams.
                if (Mng.I.MeUserInfo.cRoomInfo.eOneTeam == E_OT.E_SINGLE && FindMyObject.I.MeObject != pGameObject)
                {
                    pGameObject.layer = LayerMask.NameToLayer("Unit");
                    pGameObject.transform.FindChild("Img").gameObject.layer = LayerMask.NameToLayer("Unit");
                }
                if (Mng.I.MeUserInfo.cRoomInfo.eOneTeam == E_OT.E_TEAMPLAY && FindMyObject.I.MeObject.GetComponent<UserInfo>().eTeamColor != pGameObject.GetComponent<UserInfo>().eTeamColor)
                {
                    pGameObject.layer = LayerMask.NameToLayer("Unit");
                    pGameObject.transform.FindChild("Img").gameObject.layer = LayerMask.NameToLayer("Unit");
                }

			}
			break;
        }

		if (DuringName != null) 
		{
			// The break stops after the first match, so one call removes one visual. It also
			// avoids going on with an index that Remove has just shifted.
			for (int Jam = 0; Jam < StateEffect.Count; Jam ++) 
			{
				if (StateEffect [Jam].name == DuringName) 
				{
					DestroyObject (StateEffect [Jam]);
					StateEffect.Remove (StateEffect [Jam]);
					break;
				}
			}
		}


    }

	/// <summary>
	/// Spawns a lasting status visual for poison or ice at the front anchor. It is parented to that
	/// anchor and named Id plus the enum name so EndItemActive can find it. Other items spawn
	/// nothing. Each call adds a new visual, while each end removes only one.
	/// </summary>
	public void StaetEffectActive (ItemEnum eItem,string Id)
	{
		GameObject pGameObject = GameObject.Find (Id);
		CMotionMng pPlayerMotion = pGameObject.GetComponentInChildren<CMotionMng> ();	 
		GameObject EffectFront = pGameObject.GetComponentInChildren<CItemStartEffect> ().ItemEffectFront;
		GameObject EffectBack = pGameObject.GetComponentInChildren<CItemStartEffect> ().ItemEffectBack;
		Vector3 vFront = pGameObject.GetComponentInChildren<CItemStartEffect> ().ItemEffectFront.transform.position;
		Vector3 vBack = pGameObject.GetComponentInChildren<CItemStartEffect> ().ItemEffectBack.transform.position;

		Item ItemActive = cItemActive[(int)eItem];

		switch (eItem) 
		{
		case ItemEnum.NULL:
			{

			}
			break;
		case ItemEnum.HEAL_MISSILE:
			{
			}
			break;
		case ItemEnum.POISON_MISSILE:
			{
				GameObject pEffectObject = Instantiate (PoisonState, vFront, Quaternion.identity) as GameObject;
				pEffectObject.name = Id + eItem.ToString ();
				pEffectObject.transform.parent = EffectFront.transform;


				StateEffect.Add (pEffectObject);

			}
			break;

		case ItemEnum.ICE_MISSILE:
			{
				GameObject pEffectObject = Instantiate (IceState, vFront, Quaternion.identity) as GameObject;
				pEffectObject.name = Id + eItem.ToString ();
				pEffectObject.transform.parent = EffectFront.transform;

				StateEffect.Add (pEffectObject);

			}
			break;
		}

	}

 
	/// <summary>
	/// Sends an end request for every item that is active in this component's table. Nothing is
	/// reset locally here; that is left to EndItemActive for this object.
	/// </summary>
	public void AllEndItemActive()
	{
		for (int Jam = 0; Jam < cItemActive.Length; ++Jam) 
		{
			Item ItemActive = cItemActive [Jam];

			if (ItemActive.Active) 
			{
				ServerFunction.I.EndItemActive ((int)ItemActive.ItemName, this.transform.name);
			}
		}

	}



    /// <summary>
    /// After the delay, moves the player and its Img child to the HideUnit layer. In single mode
    /// this happens for every viewer except the player's own client; in team play, for viewers on
    /// another team. The owner and teammates keep seeing the unit.
    /// </summary>
    IEnumerator WaitInvisible( float waitTime, GameObject player)
    {
        yield return new WaitForSeconds(waitTime);

        if (Mng.I.MeUserInfo.cRoomInfo.eOneTeam == E_OT.E_SINGLE && FindMyObject.I.MeObject != player)
        {
            player.layer = LayerMask.NameToLayer("HideUnit");
            player.transform.FindChild("Img").gameObject.layer = LayerMask.NameToLayer("HideUnit");
        }

        if (Mng.I.MeUserInfo.cRoomInfo.eOneTeam == E_OT.E_TEAMPLAY && FindMyObject.I.MeObject.GetComponent<UserInfo>().eTeamColor != player.GetComponent<UserInfo>().eTeamColor)
        {
            player.layer = LayerMask.NameToLayer("HideUnit");
            player.transform.FindChild("Img").gameObject.layer = LayerMask.NameToLayer("HideUnit");
        }
    }

}
