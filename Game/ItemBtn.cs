using UnityEngine;

/// <summary>
/// A skill button of the battle's item panel. It shows the skill mounted in its slot (Skill1..3 of
/// the player's info) and, clicked on the player's own turn before the shot, uses it once, as the
/// AI uses its items: the start effect and the item shot (ServerFunction.ItemEffect), and the item's
/// own action when it works on its user at once (ServerFunction.ItemActive). One item a turn:
/// ItemManager.ItemClick holds until the turn passes.
/// </summary>
public class ItemBtn : MonoBehaviour
{
	public int nSlot = 1;				// 1 to 3: Skill1 to Skill3
	public UISprite ItemSprite;

	ItemEnum eItem = ItemEnum.NULL;
	bool bUsed = false;

	void Start()
	{
		short nSkill = (nSlot == 1) ? Mng.I.MeUserInfo.Skill1 : (nSlot == 2) ? Mng.I.MeUserInfo.Skill2 : Mng.I.MeUserInfo.Skill3;
		eItem = ItemManager.I.GetItemEnum(nSkill);

		string sImg;
		ItemManager.I.ImgSet(eItem, out sImg);
		ItemSprite.spriteName = sImg;
		ItemSprite.enabled = (eItem != ItemEnum.NULL);
	}

	void Update()
	{
		if (ItemManager.I.ItemClick && TurnManager.I.GetNowTurn() != FindMyObject.I.MeObject)
			ItemManager.I.ItemClick = false;
	}

	void OnClick()
	{
		GameObject Me = FindMyObject.I.MeObject;
		if (eItem == ItemEnum.NULL || bUsed || ItemManager.I.ItemClick || !TurnManager.I.GetUpdateTurn()
			|| TurnManager.I.GetNowTurn() != Me || FindMyObject.I.MotionMng.bShot)
			return;

		bUsed = true;
		ItemSprite.enabled = false;
		ItemManager.I.ItemClick = true;
		ServerFunction.I.ItemEffect((int)eItem, Me.name);
		if (ItemManager.I.cItemActive[(int)eItem].SelfDirectApplyActive)
			ServerFunction.I.ItemActive((int)eItem, Me.name);
	}
}
