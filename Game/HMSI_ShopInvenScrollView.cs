/*
 * References for the shop inventory scroll view: offset, drag camera, table, equipment slot
 * buttons and sprites, and item slot buttons, sprites and count labels.
 */
using UnityEngine;
using System.Collections.Generic;

public class HMSI_ShopInvenScrollView : MonoBehaviour
{
	public GameObject	Offset	= null;
	public UIDraggableCamera	DragCamera	= null;
	public UITable	Table	= null;
	
	public List <HME_QuipIconSlotsBtn>	SlotEquipDataList	= null;
	public List <UISprite>	SlotEquipSpriteList	= null;
	
	public List <HME_ItemSelSlotBtn>	SlotItemDataList	= null;
	public List <UISprite>	SlotItemSpriteList	= null;
	public List <UILabel>	SlotItemCntLabelList	= null;

	void Start ()
	{
	}

	void Update ()
	{
	
	}
}
