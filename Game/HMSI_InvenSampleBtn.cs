/*
 * One cell of the slot or inventory list. Clicking a cell with Data opens a detail popup for it.
 * Other kinds open at once, while an accessory first asks the server for the whole slot and
 * inventory. The popup then opens in OnSlotInvenAllSuccess. isClick marks the cell that sent that
 * request, and each reply handler acts only while it is set. OnCreatePopup copies the user's
 * InvenItemDic into the scene's cell objects, records slot or inventory for the sell button, then
 * picks a popup prefab by item kind and number.
 */
using System;
using System.Collections.Generic;
using GameCommon;
using UnityEngine;

public class HMSI_InvenSampleBtn : MonoBehaviour
{
	public UISprite	AccSlotSprite = null;
	public UISprite	ItemSlotSprite = null;
	public UISprite	SkillSlotSprite = null;
	public UILabel	CountLabel = null;

	public E_H_ITEM_SKILL_ACC_KIND	E_ItemSkillAccKind	= E_H_ITEM_SKILL_ACC_KIND.E_IDONTKNOW;
	/// <summary>
	/// -1 marks an empty cell: OnCreatePopup still refreshes the cells and sets eSlotOrInven, but
	/// opens no popup.
	/// </summary>
	public short	nNum		= -1;

	public PItem_Data	Data	= null;

	/// <summary>
	/// Set only when this cell sends SendSlotInvenAll, and cleared by whichever reply handler runs.
	/// </summary>
	private	bool	isClick	= false;


	void Start ()
	{

	}

	void Update ()
	{
	
	}
	
	void OnClick()
	{
		// A cell without Data ignores the click.
		if (null != Data)
		{
			// 장비는 슬롯 인벤이 따로 존재하지 않으니까 새로 받아온다.
			if ( HEtcMng.I.GetItemSkillAcc(Data.num) == E_H_ITEM_SKILL_ACC_KIND.E_ACC )
			{
				HEtcMng.I.UserRequest.SendSlotInvenAll(Mng.I.MeUserInfo.UserTable.user.ToString());

				isClick = true;
			}
			else
			{
				OnCreatePopup ();
			}
		}
	}

	/// <summary>
	/// Dictionary keys are 1-based positions, so every key must lie between 1 and objList.Count.
	/// Nothing happens if the dictionary is empty or the list is null.
	/// </summary>
	void OnInvenInfoUpdate ( List<GameObject> objList )
	{
		if (Mng.I.MeUserInfo.UserTable.InvenItemDic.Count != 0 && objList != null )
		{
			foreach(KeyValuePair <byte, PItem_Data> TempDic in Mng.I.MeUserInfo.UserTable.InvenItemDic)
			{
				HMSI_InvenSampleBtn	MSISampleScript	= null;

				int tempInt = Convert.ToInt32 ( TempDic.Key );

				// Key 3 fills objList[2]. If this cell is among those objects, its own Data is
				// replaced before the popup below reads it.
				MSISampleScript = objList[tempInt - 1].GetComponent < HMSI_InvenSampleBtn > ();

				MSISampleScript.Data = TempDic.Value;
			}
		}
	}

	void OnCreatePopup()
	{
		// Only the equip and shop scenes refresh their cells; other scenes go straight to the
		// slot/inventory choice.
		switch (HMainMenuSceneMng.I.GetCurrentScene ().GetClassName ())
		{
		case "HMyRoomEquipScene":
			HMyRoomEquipScene HMRESc = HMainMenuSceneMng.I.GetCurrentScene () as HMyRoomEquipScene;
			
			OnInvenInfoUpdate ( HMRESc.InvenInfoGamList );
			break;
			
		case "HMyRoomShopScene":
			HMyRoomShopScene HMRSSc = HMainMenuSceneMng.I.GetCurrentScene () as HMyRoomShopScene;
			
			OnInvenInfoUpdate ( HMRSSc.InvenInfoGamList );
			break;
		}
		
		//슬롯 또는 인벤토리 구분
		if (transform.parent.name == "MSIStandInvenList_Offset")
		{
			// Read by HMPIS_ConfirmBtn to decide which argument of the sale request carries the
			// slot number.
			HMainMenuSceneMng.I.eSlotOrInven = E_H_SLOTORINVEN.E_INVEN;
		}
		else
		{
			HMainMenuSceneMng.I.eSlotOrInven = E_H_SLOTORINVEN.E_SLOT;
		}

		GameObject tempGam = null;

		if ( nNum == -1 )
		{
			return;
		}

		if (Data != null)
		{
			switch ( HEtcMng.I.GetItemSkillAcc ( Data.num ) )
			{
//******** 스킬 ********					
			case E_H_ITEM_SKILL_ACC_KIND.E_SKILL:
				// Skills open the item popup only for numbers of 9000 or more; lower numbers open
				// nothing. For example, 9001 shows sprite Skill9001.
				if ( Data.num >= 9000 )
				{
					tempGam = HPrefabMng.I.CreatePrefab ( "PopupOffset_II",  E_H_RESOURCELOAD.E_CURRENTSCENE, "HMPII_MyRoomItemPopup", -25,  string.Empty, string.Empty );
					HMPII_MyRoomItemPopup HMPII_MIPSC = tempGam.GetComponent < HMPII_MyRoomItemPopup > ();
					
					HMPII_MIPSC.ItemImageSprite.enabled = false;
					HMPII_MIPSC.SkillImageSprite.spriteName = "Skill" + Data.num;
					HMPII_MIPSC.NameLabel.text = Data.name;
					HMPII_MIPSC.InfoLabel.text = Data.info;
					HMPII_MIPSC.HMPII_ItemReleaseBtnGam.SetActiveRecursively( false );
					HMPII_MIPSC.Data = Data;
				}
				break;
//******** 스킬 ********
//******** 아이템 ******					
			case E_H_ITEM_SKILL_ACC_KIND.E_ITEM:
				// Items numbered 2000 or more open the item popup with the skill image hidden.
				// Lower numbers open the enchant popup prefab, which still uses the
				// HMPII_MyRoomItemPopup component.
				if ( Data.num >= 2000 )
				{
					tempGam = HPrefabMng.I.CreatePrefab ( "PopupOffset_II",  E_H_RESOURCELOAD.E_CURRENTSCENE, "HMPII_MyRoomItemPopup", -25,  string.Empty, string.Empty );
					HMPII_MyRoomItemPopup HMPII_MIPSC = tempGam.GetComponent < HMPII_MyRoomItemPopup > ();
					
					HMPII_MIPSC.SkillImageSprite.enabled = false;
					HMPII_MIPSC.ItemImageSprite.spriteName = "Item" + Data.num;
					HMPII_MIPSC.NameLabel.text = Data.name;
					HMPII_MIPSC.InfoLabel.text = Data.info;
					HMPII_MIPSC.HMPII_ItemReleaseBtnGam.SetActiveRecursively( false );
					HMPII_MIPSC.Data = Data;
					
				}
				else
				{
					tempGam = HPrefabMng.I.CreatePrefab ( "PopupOffset_II",  E_H_RESOURCELOAD.E_CURRENTSCENE, "HMPII_MyRoomEnchantPopup", -5,  string.Empty, string.Empty );
					HMPII_MyRoomItemPopup HMPII_MIPSC = tempGam.GetComponent < HMPII_MyRoomItemPopup > ();
					
					HMPII_MIPSC.ItemImageSprite.spriteName = "Item" + Data.num;
					HMPII_MIPSC.NameLabel.text = Data.name;
					HMPII_MIPSC.InfoLabel.text = Data.info;
					HMPII_MIPSC.Data = Data;
				}
				break;
//******** 아이템 ******
//******** 장비 *********
			case E_H_ITEM_SKILL_ACC_KIND.E_ACC:
				// Accessories show the enchant level before the name, so enchant 3 and name X give
				// "+3 X". The state label comes from GetAllStateInfo.
				tempGam = HPrefabMng.I.CreatePrefab ( "PopupOffset_II",  E_H_RESOURCELOAD.E_CURRENTSCENE, "HMPII_MyRoomEquipPopup", -5,  string.Empty, string.Empty );
				HMPII_MyRoomItemPopup HMPII_MIPSC1 = tempGam.GetComponent < HMPII_MyRoomItemPopup > ();
				
				HMPII_MIPSC1.EquipImageSprite.spriteName = "Acc" + Data.num;
				HMPII_MIPSC1.NameLabel.text = "+" + Data.enchant + " " + Data.name;
				HMPII_MIPSC1.InfoLabel.text = Data.info;
				HMPII_MIPSC1.HMPII_ItemReleaseBtnGam.SetActiveRecursively( false );
				HMPII_MIPSC1.StateLabel.text = HEtcMng.I.GetAllStateInfo ( Data );
				HMPII_MIPSC1.Data = Data;
				break;
//******** 장비 *********			
			}
		}
	}

	void OnSlotInvenAllSuccess ()
	{
		// Ignores replies to requests this cell did not send.
		if ( isClick )
		{
			OnCreatePopup ();
			
			isClick = false;
		}
	}

	void OnSlotInvenAllFail ()
	{
		// Shows the failure popup and logs the failure with the user id only for the requesting
		// cell.
		if ( isClick )
		{
			HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", 
			                                      new Vector3(0, 0, -5), 
			                                      26,
			                                      27,
			                                      false,
			                                      E_H_POPUPWINDOWTYPE.E_OK);	
			HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnSlotInvenAllFail() [HMSI_InvenSampleBtn.cs]");

			isClick = false;
		}
	}

	/// <summary>
	/// Only the requesting cell shows the return-to-first-scene popup, then clears isClick.
	/// </summary>
	void OnSlotInvenAllError ()
	{
		if ( isClick )
		{
			HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene",
			                                      new Vector3(0, 0, -5),  
			                                      1,
			                                      27,
			                                      false,
			                                      E_H_POPUPWINDOWTYPE.E_OK);		

			isClick = false;
		}
	}
}
