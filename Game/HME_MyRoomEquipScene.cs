/*
 * Holds inspector-set references for the equip screen: the character display root, level and name
 * labels, four stat labels, and parallel lists of equipment-slot and item-slot buttons with their
 * sprites and count labels. It has no behaviour of its own.
 */
using UnityEngine;

public class HME_MyRoomEquipScene : MonoBehaviour
{
	public GameObject HME_SelectCharacterOffset;
	
	public UILabel ChLvLabel;
	public UILabel ChNameLabel;

	public UILabel AttackValueLabel;
	public UILabel DefenseValueLabel;
	public UILabel DistanceValueLabel;
	public UILabel StaminaValueLabel;

	public System.Collections.Generic.List<HME_QuipIconSlotsBtn> SlotEquipDataList;
	public System.Collections.Generic.List<UISprite> SlotEquipSpriteList;
	
	
	public System.Collections.Generic.List<HME_ItemSelSlotBtn> SlotItemDataList;
	public System.Collections.Generic.List<UISprite> SlotItemSpriteList;
	public System.Collections.Generic.List<UILabel> SlotItemCntLabelList;
	
	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{

	}
}
