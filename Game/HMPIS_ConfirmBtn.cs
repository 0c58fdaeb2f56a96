/*
 * Confirm button of the sell popup: a click sends a sale request for the popup's PItem_Data, and
 * the server's reply comes back through the item or accessory Success, Fail and Error handlers.
 * OnClick picks the request from the item kind of Data.num and from
 * HMainMenuSceneMng.I.eSlotOrInven. Items and skills share the item sale, and accessories use the
 * accessory sale. eSlotOrInven is set by the inventory cell before the popup opens. Success and
 * item-fail replies close the popup by destroying the object three parents up, where Start found
 * the popup component.
 */
using GameCommon;
using UnityEngine;
using System;

public class HMPIS_ConfirmBtn : MonoBehaviour
{
	/// <summary>
	/// Set in Start from the object three levels up. OnClick reads Data.num and Data.slot from it,
	/// so Start must have run and that ancestor must carry HMPIS_MyRoomSellPopup.
	/// </summary>
	private HMPIS_MyRoomSellPopup SellPopupSc = null;

	void Start ()
	{
		SellPopupSc = transform.parent.parent.parent.GetComponent<HMPIS_MyRoomSellPopup>();
	}

	void Update ()
	{

	}

	void OnClick()
	{
		// Turned off before any request is sent, so further clicks cannot send the same sale again
		// while a reply is pending.
		collider.enabled = false;
		
		// Only the equip and shop scenes send a request; in any other scene no request is sent.
		switch(HMainMenuSceneMng.I.GetCurrentScene ().GetClassName())
		{
		case "HMyRoomEquipScene":
			// A num of -1 marks a popup with no item, so nothing is sent; the shop-scene branch
			// below has no such check.
			if (SellPopupSc.Data.num == -1)
			{
				return;
			}
			
			switch (HEtcMng.I.GetItemSkillAcc(SellPopupSc.Data.num))
			{
			case E_H_ITEM_SKILL_ACC_KIND.E_ITEM:
			case E_H_ITEM_SKILL_ACC_KIND.E_SKILL:
				// From the inventory, the slot number goes in the third argument with 0 in the
				// second. From a slot, it goes in the second with 0 in the third. So slot 3 from
				// the inventory sends (user, 0, 3).
				if (HMainMenuSceneMng.I.eSlotOrInven == E_H_SLOTORINVEN.E_INVEN)
				{
					HEtcMng.I.ShopRequest.SendShopItemSale(Mng.I.MeUserInfo.UserTable.user.ToString(), 0, Convert.ToInt32(SellPopupSc.Data.slot));
				}
				else
				{
					HEtcMng.I.ShopRequest.SendShopItemSale(Mng.I.MeUserInfo.UserTable.user.ToString(), Convert.ToInt32(SellPopupSc.Data.slot), 0);
				}
				break;
			case E_H_ITEM_SKILL_ACC_KIND.E_ACC:
				if (HMainMenuSceneMng.I.eSlotOrInven == E_H_SLOTORINVEN.E_INVEN)
				{
					HEtcMng.I.ShopRequest.SendShopAccSale(Mng.I.MeUserInfo.UserTable.user.ToString(), 0, Convert.ToInt32(SellPopupSc.Data.slot));
				}
				else
				{
					HEtcMng.I.ShopRequest.SendShopAccSale(Mng.I.MeUserInfo.UserTable.user.ToString(), Convert.ToInt32(SellPopupSc.Data.slot), 0);
				}
				break;
			}
			break;
		// Same dispatch as the equip scene: by kind, then by slot or inventory.
		case "HMyRoomShopScene":
			switch (HEtcMng.I.GetItemSkillAcc(SellPopupSc.Data.num))
			{
			case E_H_ITEM_SKILL_ACC_KIND.E_ITEM:
			case E_H_ITEM_SKILL_ACC_KIND.E_SKILL:
				if (HMainMenuSceneMng.I.eSlotOrInven == E_H_SLOTORINVEN.E_INVEN)
				{
					HEtcMng.I.ShopRequest.SendShopItemSale(Mng.I.MeUserInfo.UserTable.user.ToString(), 0, Convert.ToInt32(SellPopupSc.Data.slot));
				}
				else
				{
					HEtcMng.I.ShopRequest.SendShopItemSale(Mng.I.MeUserInfo.UserTable.user.ToString(), Convert.ToInt32(SellPopupSc.Data.slot), 0);
				}
				break;
			case E_H_ITEM_SKILL_ACC_KIND.E_ACC:
				if (HMainMenuSceneMng.I.eSlotOrInven == E_H_SLOTORINVEN.E_INVEN)
				{
					HEtcMng.I.ShopRequest.SendShopAccSale(Mng.I.MeUserInfo.UserTable.user.ToString(), 0, Convert.ToInt32(SellPopupSc.Data.slot));
				}
				else
				{
					HEtcMng.I.ShopRequest.SendShopAccSale(Mng.I.MeUserInfo.UserTable.user.ToString(), Convert.ToInt32(SellPopupSc.Data.slot), 0);
				}
				break;
			}
			break;
		}
	}

	void OnItemSaleSuccess()
	{
		// transform.parent.parent.parent is the object that holds the sell popup, so destroying it
		// by name closes the popup.
		HPrefabMng.I.DestroyPrefab(transform.parent.parent.transform.parent.name);
		
		// As for an accessory, the current scene's lists are refreshed and listeners update the
		// user info.
		HEtcMng.I.SendResponseMessage("Message_UpdateAllInfo");
		HEtcMng.I.SendResponseMessage("OnUpdateUserInfoMessage");
		
		HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", 
		                                      new Vector3(0, 0, -1), 
		                                      44,
		                                      -1,
		                                      false,
		                                      E_H_POPUPWINDOWTYPE.E_OK);
	}

	void OnItemSaleFail()
	{
		HPrefabMng.I.DestroyPrefab(transform.parent.parent.transform.parent.name);
		
		HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", 
		                                      new Vector3(0, 0, -5), 
		                                      26,
		                                      27,
		                                      false,
		                                      E_H_POPUPWINDOWTYPE.E_OK);	
		// Reports the failure to the server with the user id and a tag naming this handler.
		HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnItemSaleFail() [HMPIS_ConfirmBtn.cs]");
	}

	/// <summary>
	/// An error keeps the sell popup open and only shows a popup made from the HGotoFirstScene
	/// prefab.
	/// </summary>
	void OnItemSaleError()
	{
		HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene",
		                                      new Vector3(0, 0, -5),  
		                                      1,
		                                      27,
		                                      false,
		                                      E_H_POPUPWINDOWTYPE.E_OK);
	}
	
	void OnAccSaleSuccess()
	{
		HPrefabMng.I.DestroyPrefab(transform.parent.parent.transform.parent.name);
		
		HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", 
		                                      new Vector3(0, 0, -1),  
		                                      44,
		                                      -1,
		                                      false,
		                                      E_H_POPUPWINDOWTYPE.E_OK);
		
		// Accessory sales refresh the scene's inventory and accessory/skill lists here by casting
		// the current scene. Item sales send Message_UpdateAllInfo instead.
		switch( HMainMenuSceneMng.I.GetCurrentScene ().GetClassName ()  )
		{
		case "HMyRoomEquipScene":
			HMyRoomEquipScene MRESc = HMainMenuSceneMng.I.GetCurrentScene() as HMyRoomEquipScene;
			if (MRESc != null)
			{
				MRESc.UpdateInvenInfo();
				MRESc.UpdateAccSkillInfo();
			}
			break;
		case "HMyRoomShopScene":
			HMyRoomShopScene MRSSc = HMainMenuSceneMng.I.GetCurrentScene() as HMyRoomShopScene;
			if (MRSSc != null)
			{
				MRSSc.UpdateInvenInfo();
				MRSSc.UpdateAccSkillInfo();
			} 
			break; 
		}
		
		HEtcMng.I.SendResponseMessage("OnUpdateUserInfoMessage");
		
	}

	/// <summary>
	/// Unlike the item fail handler, this one leaves the sell popup open.
	/// </summary>
	void OnAccSaleFail()
	{
		HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", 
		                                      new Vector3(0, 0, -5), 
		                                      26,
		                                      27,
		                                      false,
		                                      E_H_POPUPWINDOWTYPE.E_OK);	
		
		HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnAccSaleFail() [HMPIS_ConfirmBtn.cs]");
	}

	void OnAccSaleError()
	{
		HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene",
		                                      new Vector3(0, 0, -5),  
		                                      1,
		                                      27,
		                                      false,
		                                      E_H_POPUPWINDOWTYPE.E_OK);
	}
}
