/*
 * Plays the feedback when an item starts being used. ItemNum sets the item's label sprite, calls
 * InitUseItem and spawns one of four preloaded effect prefabs under the front or back anchor.
 * InitUseItem records the item and, for items that end the turn, stops the local player's shooting
 * and turn timer. Update then floats the label upward and fades it in. When the fade ends it hides
 * both anchors and, if the item ends the turn, lets the master client hand the turn over.
 */
using UnityEngine;

public class CItemStartEffect : MonoBehaviour
{
	public Item UseItemKind;

	public GameObject ItemEffectFront;
	public GameObject ItemEffectBack;
	public GameObject StateEvent;		//아이템 라벨 이펙트
	/// <summary>
	/// Starting local position of the label, restored by InitUseItem so each show rises from the
	/// same spot.
	/// </summary>
	Vector3 StateEventPos;

	int SelectItem;
	float Fade;
	public static string UseID;

	public bool StateShow;
	public bool TurnChange;//턴체인지 체크

 	CMotionMng cMng;
	
	GameObject EtcStartEffect;
	GameObject HealStartEffect;
	GameObject MoveStartEffect;
	GameObject ShieldStartEffect;

	public void Start()
	{
		string Path = "5_Game/1_Prefabs/Item/Ectitem_use";
		EtcStartEffect = Resources.Load(Path, typeof(GameObject)) as GameObject;
		Path = "5_Game/1_Prefabs/Item/Heal";
		HealStartEffect = Resources.Load(Path, typeof(GameObject)) as GameObject;
		Path = "5_Game/1_Prefabs/Item/Move";
		MoveStartEffect = Resources.Load(Path, typeof(GameObject)) as GameObject;
		Path = "5_Game/1_Prefabs/Item/Shield_use";
		ShieldStartEffect = Resources.Load(Path, typeof(GameObject)) as GameObject;

		Fade = 0;
		cMng = transform.parent.FindChild("MotionState").GetComponent<CMotionMng>();
		StateEventPos = StateEvent.transform.localPosition;
		UseID = null;
	}
	
	void Update()
	{
		if (StateShow)
		{
			StateEvent.transform.Translate(Vector3.up * 4 * Time.deltaTime);
			// Alpha climbs by 2 per second and passes 1, so the label stays fully visible for a
			// while; it reaches 2.8 after 1.4 s, about 5.6 units of rise, and the show ends.
			Fade += 2.0f * Time.deltaTime;
			StateEvent.GetComponent<UISlicedSprite>().alpha = Fade;
			if (Fade >= 2.8f)
			{
				StateShow = false;
				Fade = 0;
				StateEvent.GetComponent<UISlicedSprite>().alpha = Fade;
				ItemEffectFront.active = false;
				ItemEffectBack.active = false;
				// Only the master calls ChangeDealyTurn, but every client clears TurnChange, so
				// the handover is requested at most once per show.
				if (TurnChange)
				{
					if (ServerFunction.I.GetMasterControl())
					{
						ServerFunction.I.ChangeDealyTurn();
					}
					TurnChange = false;
				}
			}
		}
	}

	public void InitUseItem(ItemEnum eItem)
	{
		UseItemKind = null;
		// Reads the item from the local player's object (FindMyObject.I.MeObject), not from this
		// component's parent.
		UseItemKind = FindMyObject.I.MeObject.GetComponent<ItemCharManager>().cItemActive[(int)eItem];

		TurnChange = UseItemKind.TurnChange;

		StateEvent.transform.localPosition = StateEventPos;
		StateShow = true;
		Fade = 0;
		

		// A turn-ending item blocks further shots and aiming, stops whichever turn timer the mode
		// uses and zeroes the turn time; Update hands the turn over once the label has faded.
		if (UseItemKind.TurnChange)
		{
			FindMyObject.I.MeObject.GetComponentInChildren<CMotionMng>().bShot = true;
			FindMyObject.I.MeObject.GetComponentInChildren<CMotionMng>().bAimAble = false;
			if(ServerFunction.I.UseNetwork)
			{
				PhotonTimer.SetTurnTimeStop(true);
			}
			else if(!ServerFunction.I.UseNetwork)
			{
				JGameTimer.I.SetTurnTimeStop(true);
			}
			ServerFunction.I.SetTurnTime(0);
		}
	}
	public void ItemNum(int UseItemNum)
	{
		ItemEnum item = (ItemEnum)UseItemNum;
		if (item != ItemEnum.NONE)
		{
			string str;
			ItemManager.I.ImgSet(item, out str);
			InitUseItem(item);
			// The sprite name is the item's image name from ImgSet with "_text" appended; alpha
			// starts at 0 so Update can fade it in.
			StateEvent.GetComponent<UISlicedSprite>().spriteName = str + "_text";
			StateEvent.GetComponent<UISlicedSprite>().alpha = 0;
		}

		GameObject ItemEffect = null;
		// Numbers without a case spawn no effect; 2, 5, 6, 8, 9 and 11 share the generic effect.
		switch (UseItemNum)
		{
			case 2:
			case 5:
			case 6:
			case 8:
			case 9:
			case 11:
				ItemEffect = Instantiate(EtcStartEffect, ItemEffectFront.transform.position, Quaternion.identity) as GameObject;
				ItemEffect.transform.parent = ItemEffectFront.transform;
				break;
			case 3:
			case 7:
				ItemEffect = Instantiate(MoveStartEffect, ItemEffectBack.transform.position, Quaternion.identity) as GameObject;
				ItemEffect.transform.parent = ItemEffectBack.transform;
				break;
			case 1:
			case 4:
				ItemEffect = Instantiate(HealStartEffect, ItemEffectFront.transform.position, Quaternion.identity) as GameObject;
				ItemEffect.transform.parent = ItemEffectFront.transform;
				break;
			case 10:
				ItemEffect = Instantiate(ShieldStartEffect, ItemEffectFront.transform.position, Quaternion.identity) as GameObject;
				ItemEffect.transform.parent = ItemEffectFront.transform;
				// Number 10 also raises bShield on the CMotionMng found among the parent's
				// children.
				transform.parent.GetComponentInChildren<CMotionMng>().bShield = true;
				break;
		}
	}
}
