using UnityEngine;
using System.Collections.Generic;


public class ItemManager : MonoBehaviour 
{
	private GameObject PoisonState;
	private GameObject IceState;
	private GameObject SummonEffect;
	private GameObject HealEffect;
	private GameObject DamageEffect;
	private GameObject ShieldEndEffect;
	private GameObject BlindEffect;
	public bool ItemClick = false;
	/// <summary>
	/// Must hold MAX_ITEM non-null entries before DeepCopy runs, since DeepCopy reads every index
	/// without checking.
	/// </summary>
	public Item[] cItemActive = new Item[(int)ItemEnum.MAX_ITEM];
	private List<GameObject> StateEffect = new List<GameObject>();

	#region 복사
	//자신에게만 효과를 발휘하는 아이템리스트의 사본을 TurnManager에 넘겨준다
	public Item[] DeepCopy()
	{
		// Every Item field, including the hidden CurTurn and StateEffectActive, is copied into new
		// instances, so later changes on either side stay separate.
		Item[] copyItems = new Item[(int)ItemEnum.MAX_ITEM];
		for (int i = 0; i < (int)ItemEnum.MAX_ITEM; i++)
		{
			copyItems[i] = new Item();
			copyItems[i].Active = cItemActive[i].Active;
			copyItems[i].CurTurn = cItemActive[i].CurTurn;
			copyItems[i].DirectApplyActive = cItemActive[i].DirectApplyActive;
			copyItems[i].FillTime = cItemActive[i].FillTime;
			copyItems[i].FillTurn = cItemActive[i].FillTurn;
			copyItems[i].ItemName = cItemActive[i].ItemName;
			copyItems[i].MaxTurn = cItemActive[i].MaxTurn;
			copyItems[i].MissileItem = cItemActive[i].MissileItem;
			copyItems[i].MissileItemBoom = cItemActive[i].MissileItemBoom;
			copyItems[i].MyTurn = cItemActive[i].MyTurn;
			copyItems[i].SelfDirectApplyActive = cItemActive[i].SelfDirectApplyActive;
			copyItems[i].StateEffectActive = cItemActive[i].StateEffectActive;
			copyItems[i].TurnChange = cItemActive[i].TurnChange;
		}

		return copyItems;
	}
	#endregion

	#region 함수정리
	private static ItemManager m_Instance = null;
	public static ItemManager I
	{
		get
		{
			// Cached after the first successful lookup; a failed lookup is tried again on the next
			// access.
			if (null == m_Instance)
			{
				m_Instance = FindObjectOfType(typeof(ItemManager)) as ItemManager;
				if (null == m_Instance)
				{
					return null;
				}
			}
			return m_Instance;
		}
	}
	#endregion

	// Use this for initialization
	void Start () 
	{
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
		// Resets only Active and CurTurn here; copies handed out earlier keep their own values.
		for (int i = 0; i < cItemActive.Length; i++)
		{
			cItemActive[i].Active = false;
			cItemActive[i].CurTurn = 0;
		}
	}

	public void ImgSet(ItemEnum eItem, out string ImgName)
	{
		ImgName = string.Empty;

		// HEAL_MISSILE and SHIELD share one icon name, as do INVISIBLE and BLIND_MISSILE. NULL and
		// unlisted values give an empty name.
		switch(eItem)
		{
		case ItemEnum.NULL:
			break;
		case ItemEnum.HEAL:
			ImgName = "Skill9101";
			break;
		case ItemEnum.POWERUP:
			ImgName = "Skill9000";
			break;
		case ItemEnum.MOVE:
			ImgName = "GPWarpBtn";
			break;
		case ItemEnum.STHEAL:
			ImgName = "Skill9102";
			break;
		case ItemEnum.SCALEUP:
			ImgName = "Skill9001";
			break;
		case ItemEnum.HEAL_MISSILE:
			ImgName = "Skill9103";
			break;
		case ItemEnum.SUMMON:
			ImgName = "Skill9201";
			break;
		case ItemEnum.POISON_MISSILE:
			ImgName = "Skill9002";
			break;
		case ItemEnum.ICE_MISSILE:
			ImgName = "Skill9100";
			break;
		case ItemEnum.SHIELD:
			ImgName = "Skill9103";
			break;
		case ItemEnum.INVISIBLE:
			ImgName = "Skill9200";
			break;
		case ItemEnum.BLIND_MISSILE:
			ImgName = "Skill9200";
			break;
		}

	}

	public ItemEnum GetItemEnum(short ItemNum)
	{
		ItemEnum eItem = ItemEnum.NULL;

		// Matches whole codes only. -1 and any code without a case give NULL, and no code here
		// yields HEAL_MISSILE, MOVE or BLIND_MISSILE.
		switch (ItemNum)
		{
		case -1:
			eItem = ItemEnum.NULL;
			break;
		case 9000:
			eItem = ItemEnum.POWERUP;
			break;
		case 9001:
			eItem = ItemEnum.SCALEUP;
			break;
		case 9002:
			eItem = ItemEnum.POISON_MISSILE;
			break;
		case 9101:
			eItem = ItemEnum.HEAL;
			break;
		case 9103:
			eItem = ItemEnum.SHIELD;
			break;
		case 9200:
			eItem = ItemEnum.INVISIBLE;
			break;
		case 9201:
			eItem = ItemEnum.SUMMON;
			break;
		case 9100:
			eItem = ItemEnum.ICE_MISSILE;
			break;
		case 9102:
			eItem = ItemEnum.STHEAL;
			break;
		}

		return eItem;
	}
}
