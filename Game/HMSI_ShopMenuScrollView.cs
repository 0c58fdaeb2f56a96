/*
 * State of the shop menu scroll view: checkboxes, table, drag camera, the top item camera object
 * that HMSI_CateBtn repositions, and the current category filter.
 */
using UnityEngine;
using System.Collections.Generic;

using GameCommon;

public class HMSI_ShopMenuScrollView : MonoBehaviour
{
	public List <UICheckbox>	CheckBoxList	= null;
	public GameObject	Offset	= null;
	public UIDraggableCamera	DragCamera	= null;
	public UITable Table = null;
	public GameObject	HMSIStandTopItemScrollViewCameraGam	= null;

	public E_H_SKILL_ENCHANT_POTION_KIND e_SkillEnchantPotionKind = E_H_SKILL_ENCHANT_POTION_KIND.E_ALL;

	void Start ()
	{

	}
	
	void Update ()
	{
		
	}

	void OnStateChange ()
	{

	}
}
