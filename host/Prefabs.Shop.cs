// Does Unity's part for the prefabs of the character select, my room, shop and charge shop screens
// (3_Lobby, and the same screens in 9_Room and 10_GameRoom): their children and scripts, found by
// the names, parent chains and fields that those screens' scripts read.
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class Prefabs
{
	static partial void RegisterShopPrefabs()
	{
		RegisterShopCharacterPrefabs();
		RegisterShopMyRoomPrefabs();
		RegisterShopItemPopupPrefabs();
		RegisterShopStorePrefabs();
		RegisterShopChargePrefabs();
	}

	#region Character select
	static void RegisterShopCharacterPrefabs()
	{
		// The selected character's panel: level, name, story, weapon and stats, and the offset of its picture.
		Resources.RegisterPrefab("HCS_CharSelScene", prefab =>
		{
			HCS_CharSelScene panel = prefab.GetComponent<HCS_CharSelScene>();
			panel.CSLevelLabel = Label(prefab, "CSLevelLabel");
			panel.CSNameLabel = Label(prefab, "CSNameLabel");
			panel.CSStoryLabel = Label(prefab, "CSStoryLabel");
			panel.ChSkillNameLabel = Label(prefab, "ChSkillNameLabel");
			panel.ChSkillInfoLabel = Label(prefab, "ChSkillInfoLabel");
			panel.ChSkillSprite = Sprite(prefab, "ChSkillSprite");
			panel.ChStatusAttackValueLabel = Label(prefab, "ChStatusAttackValueLabel");
			panel.ChStatusDefenceValueLabel = Label(prefab, "ChStatusDefenceValueLabel");
			panel.ChStatusRangeValueLabel = Label(prefab, "ChStatusRangeValueLabel");
			panel.ChStatusStaminaValueLabel = Label(prefab, "ChStatusStaminaValueLabel");
			Child(prefab, "CSIllustSpriteOffset");
		});

		// The slot list: its camera, one offset a slot (HCharSelScene names them by count), and the
		// purchase, select and skin buttons.
		Resources.RegisterPrefab("HCS_CharSlotListScrollView", prefab =>
		{
			HCS_CharSlotListScrollView view = prefab.GetComponent<HCS_CharSlotListScrollView>();
			Child(prefab, "CSScrollViewCamera", typeof(UIDraggableCamera));
			GameObject table = Child(prefab, "CSTable", typeof(UITable));
			view.ScrollView_UITable = table.GetComponent<UITable>();
			foreach (int character in Enum.GetValues(typeof(ECharNum)))
				Child(table, ((character - (int)ECharNum.NARAE) / 100) + "_Offset");

			GameObject group = Child(prefab, "HCS_BtnGroup", typeof(HCS_BtnGroup));
			HCS_BtnGroup buttons = group.GetComponent<HCS_BtnGroup>();
			GameObject purchase = ShopButton(group, "HCS_PurchaseBtn", typeof(HCS_PurchaseBtn));
			buttons.PurchaseBtnCollider = purchase.GetComponent<Collider>();
			buttons.PurchaseBtnBackSprite = Sprite(purchase, "Background");
			GameObject select = ShopButton(group, "HCS_SelectBtn", typeof(HCS_SelectBtn));
			buttons.SelectBtnCollider = select.GetComponent<Collider>();
			buttons.SelectBtnBackSprite = Sprite(select, "Background");
			GameObject skin = ShopButton(group, "HCS_SkinBtn", typeof(HCS_SkinBtn));
			buttons.SkinBtnCollider = skin.GetComponent<Collider>();
			buttons.SkinBtnBackSprite = Sprite(skin, "Background");
		});

		// A slot and a skin slot for each look of each character (the character's number plus 0..9).
		foreach (int character in Enum.GetValues(typeof(ECharNum)))
		{
			for (int look = character; look < character + 10; look++)
			{
				Resources.RegisterPrefab("HCS_Slot_" + look, prefab =>
				{
					prefab.AddComponent<BoxCollider>();
					HCS_SlotsBtn slot = prefab.AddComponent<HCS_SlotsBtn>();
					slot.DragCam = prefab.AddComponent<UIDragCamera>();
					slot.UILockSprite = Child(prefab, "UILockSprite", typeof(UISlicedSprite)).GetComponent<UISlicedSprite>();
					slot.UISelectSprite = Child(prefab, "UISelectSprite", typeof(UISlicedSprite)).GetComponent<UISlicedSprite>();
					slot.NameLabel = Label(prefab, "NameLabel");
					slot.UIPriceLabel = Label(prefab, "UIPriceLabel");
					slot.ChSloGemSprite = Sprite(prefab, "ChSloGemSprite");
				});
				Resources.RegisterPrefab("HCS_SkinSlot_" + look, prefab =>
				{
					prefab.AddComponent<BoxCollider>();
					HCS_SkinSlotBtn slot = prefab.AddComponent<HCS_SkinSlotBtn>();
					slot.DragCam = prefab.AddComponent<UIDragCamera>();
					slot.ChSkinSlotNameLabel = Label(prefab, "ChSkinSlotNameLabel");
					slot.ChSkinSlotInfoLabel = Label(prefab, "ChSkinSlotInfoLabel");
					slot.ChSkinSlotStatLabel = Label(prefab, "ChSkinSlotStatLabel");
					slot.ChSkinSlotStatLabel2 = Label(prefab, "ChSkinSlotStatLabel2");
					slot.ChSkinSlotPirceLabel = Label(prefab, "ChSkinSlotPirceLabel");
					slot.ChSkinSlotGemSprite = Sprite(prefab, "ChSkinSlotGemSprite");
					slot.chSkinSlotSelectSprite = Sprite(prefab, "chSkinSlotSelectSprite");
					slot.ChSkinSlotUseLabelGam = Child(prefab, "ChSkinSlotUseLabel", typeof(UILabel));
				});
			}
		}

		// The purchase popup; its cancel button closes the popup two levels above it.
		Resources.RegisterPrefab("HCSP_CharPurchasePopup", prefab =>
		{
			HCSP_CharPurchasePopup popup = prefab.GetComponent<HCSP_CharPurchasePopup>();
			popup.CharNameLabel = Label(prefab, "CharNameLabel");
			popup.AttackLabel = Label(prefab, "AttackLabel");
			popup.DefeLabel = Label(prefab, "DefeLabel");
			popup.RangeLabel = Label(prefab, "RangeLabel");
			popup.StaminaLabel = Label(prefab, "StaminaLabel");
			popup.SpriteOffset = Child(prefab, "SpriteOffset");
			GameObject group = Child(prefab, "BtnGroup");
			ShopButton(group, "HCSP_PurchaseBtn", typeof(HCSP_PurchaseBtn));
			ShopButton(group, "HCSP_CancelBtn", typeof(HCSP_CancelBtn));
		});

		// The skin list with its close area, and the skin purchase popup (its buttons read the popup two levels above them).
		Resources.RegisterPrefab("HCS_CharSkinSlotListScrollView", prefab =>
		{
			HCS_CharSkinSlotListScrollView view = prefab.GetComponent<HCS_CharSkinSlotListScrollView>();
			view.DragCam = Child(prefab, "CSkinSScrollViewCamera", typeof(UIDraggableCamera)).GetComponent<UIDraggableCamera>();
			view.CSkinSList_OffsetGam = Child(prefab, "CSkinSList_Offset");
			ShopButton(prefab, "JCharSkinSlotExitCheck", typeof(JCharSkinSlotExitCheck));
		});
		Resources.RegisterPrefab("HCS_CharSelSkinBuyPopup", prefab =>
		{
			HCS_CharSelSkinBuyPopup popup = prefab.GetComponent<HCS_CharSelSkinBuyPopup>();
			popup.HCS_CharNameLabel = Label(prefab, "HCS_CharNameLabel");
			popup.HCS_InfoLabel = Label(prefab, "HCS_InfoLabel");
			popup.HCS_PriceLabel = Label(prefab, "HCS_PriceLabel");
			popup.HCS_StateLabel = Label(prefab, "HCS_StateLabel");
			popup.HCS_StateLabel2 = Label(prefab, "HCS_StateLabel2");
			popup.HCS_CharAnimationSpriteOffset = Child(prefab, "HCS_CharAnimationSpriteOffset");
			GameObject group = Child(prefab, "BtnGroup");
			popup.SkinPurchaseBtnCs = ShopButton(group, "HCS_SelSkinPurchaseBtn", typeof(HCS_SelSkinPurchaseBtn)).GetComponent<HCS_SelSkinPurchaseBtn>();
			popup.HCS_SelSkinCancelBtnCs = ShopButton(group, "HCS_SelSkinCancelBtn", typeof(HCS_SelSkinCancelBtn)).GetComponent<HCS_SelSkinCancelBtn>();
		});
	}
	#endregion

	#region My room
	static void RegisterShopMyRoomPrefabs()
	{
		// The equip screen: the character picture, the stat labels that follow user info updates,
		// the accessory slot and the three skill slots.
		Resources.RegisterPrefab("HME_MyRoomEquipScene", prefab =>
		{
			HME_MyRoomEquipScene scene = prefab.GetComponent<HME_MyRoomEquipScene>();
			Child(prefab, "HME_SelectCharacterOffset", typeof(HME_SelectCharacterOffset));
			scene.AttackValueLabel = Label(prefab, "AttackValueLabel");
			scene.AttackValueLabel.gameObject.AddComponent<HME_UpdateAttackAttribLabel>().AttackLabel = scene.AttackValueLabel;
			scene.DefenseValueLabel = Label(prefab, "DefenseValueLabel");
			scene.DefenseValueLabel.gameObject.AddComponent<HME_UpdateDefenseAttribLabel>().DefenseLabel = scene.DefenseValueLabel;
			scene.DistanceValueLabel = Label(prefab, "DistanceValueLabel");
			scene.DistanceValueLabel.gameObject.AddComponent<HME_UpdateRangeAttribLabel>().RangeLabel = scene.DistanceValueLabel;
			scene.StaminaValueLabel = Label(prefab, "StaminaValueLabel");
			scene.StaminaValueLabel.gameObject.AddComponent<HME_UpdateStaminaAttribLabel>().StaminaLabel = scene.StaminaValueLabel;
			ShopSlots(prefab, "HMEquipSlotGroup", out scene.SlotEquipSpriteList, out scene.SlotItemSpriteList, out scene.SlotItemCntLabelList);
		});

		// The inventory list; HMSI_InvenSampleBtn takes cells under MSIStandInvenList_Offset for inventory cells.
		Resources.RegisterPrefab("HMPII_MyRoomInvenScrollView", prefab =>
		{
			HMPII_MyRoomInvenScrollView view = prefab.GetComponent<HMPII_MyRoomInvenScrollView>();
			view.DragCamera = Child(prefab, "InvenScrollViewCamera", typeof(UIDraggableCamera)).GetComponent<UIDraggableCamera>();
			view.Offset = Child(prefab, "MSIStandInvenList_Offset");
		});

		// An inventory cell: one sprite a kind and the count, each with its appear animation.
		Resources.RegisterPrefab("HMSI_InvenSampleBtn", prefab =>
		{
			prefab.AddComponent<BoxCollider>();
			prefab.AddComponent<UIDragCamera>();
			HMSI_InvenSampleBtn cell = prefab.GetComponent<HMSI_InvenSampleBtn>();
			cell.AccSlotSprite = Sprite(prefab, "AccSlotSprite", typeof(Animation));
			cell.ItemSlotSprite = Sprite(prefab, "ItemSlotSprite", typeof(Animation));
			cell.SkillSlotSprite = Sprite(prefab, "SkillSlotSprite", typeof(Animation));
			cell.CountLabel = Label(prefab, "CountLabel", typeof(Animation));
		});
	}

	// The accessory slot (under a group named so that it counts as a slot) and skill slots 1..3
	// (HME_ItemSelSlotBtn reads its slot from the tenth character of its name).
	static void ShopSlots(GameObject prefab, string groupName, out List<UISprite> accSprites, out List<UISprite> skillSprites, out List<UILabel> skillCounts)
	{
		GameObject acc = ShopButton(Child(prefab, groupName), "HME_QuipIconSlotsBtn", typeof(HME_QuipIconSlotsBtn));
		accSprites = new List<UISprite> { Sprite(acc, "AccSprite", typeof(Animation)) };
		skillSprites = new List<UISprite>();
		skillCounts = new List<UILabel>();
		GameObject skills = Child(prefab, "ItemSlotGroup");
		for (int slot = 1; slot <= 3; slot++)
		{
			GameObject skill = ShopButton(skills, "ItemSlot_" + slot, typeof(HME_ItemSelSlotBtn));
			skillSprites.Add(Sprite(skill, "SkillSprite", typeof(Animation)));
			skillCounts.Add(Label(skill, "CntLabel", typeof(Animation)));
		}
	}
	#endregion

	#region Item popups
	static void RegisterShopItemPopupPrefabs()
	{
		// A skill or potion (in a slot or the inventory): use, release and sell; the buttons read the
		// popup two levels above them.
		Resources.RegisterPrefab("HMPII_MyRoomItemPopup", prefab =>
		{
			HMPII_MyRoomItemPopup popup = prefab.GetComponent<HMPII_MyRoomItemPopup>();
			popup.ItemImageSprite = Sprite(prefab, "ItemImageSprite");
			popup.SkillImageSprite = Sprite(prefab, "SkillImageSprite");
			popup.NameLabel = Label(prefab, "NameLabel");
			popup.InfoLabel = Label(prefab, "InfoLabel");
			GameObject group = Child(prefab, "BtnGroup");
			popup.HMPII_ItemUsingBtnGam = ShopButton(group, "HMPII_ItemUsingBtn", typeof(HMPII_ItemUsingBtn));
			popup.HMPII_ItemReleaseBtnGam = ShopButton(group, "HMPII_ItemReleaseBtn", typeof(HMPII_ItemReleaseBtn));
			ShopButton(group, "HMPII_SellBtn", typeof(HMPII_SellBtn));
		});

		// An accessory (worn or in the inventory): carries the item popup's script too, which the cells and
		// buttons read; wear, take off, enchant and sell.
		Resources.RegisterPrefab("HMPII_MyRoomEquipPopup", prefab =>
		{
			HMPII_MyRoomItemPopup popup = prefab.AddComponent<HMPII_MyRoomItemPopup>();
			popup.EquipImageSprite = Sprite(prefab, "EquipImageSprite");
			popup.NameLabel = Label(prefab, "NameLabel");
			popup.InfoLabel = Label(prefab, "InfoLabel");
			popup.StateLabel = Label(prefab, "StateLabel");
			GameObject group = Child(prefab, "BtnGroup");
			popup.HMPII_ItemUsingBtnGam = ShopButton(group, "HMPII_EquipUsingBtn", typeof(HMPII_EquipUsingBtn));
			popup.HMPII_ItemReleaseBtnGam = ShopButton(group, "HMPII_EquipReleaseBtn", typeof(HMPII_EquipReleaseBtn));
			ShopButton(group, "HMPII_SellBtn", typeof(HMPII_SellBtn));
			ShopButton(group, "HMPII_EnchantBtn", typeof(HMPII_EnchantBtn));
		});

		// An enchant stone: only sold from here.
		Resources.RegisterPrefab("HMPII_MyRoomEnchantPopup", prefab =>
		{
			HMPII_MyRoomItemPopup popup = prefab.AddComponent<HMPII_MyRoomItemPopup>();
			popup.ItemImageSprite = Sprite(prefab, "ItemImageSprite");
			popup.NameLabel = Label(prefab, "NameLabel");
			popup.InfoLabel = Label(prefab, "InfoLabel");
			ShopButton(Child(prefab, "BtnGroup"), "HMPII_SellBtn", typeof(HMPII_SellBtn));
		});

		// The enchant of an accessory with its stone, and the result.
		Resources.RegisterPrefab("HMPII_ShopEnchantPopup", prefab =>
		{
			HMPII_MyRoomItemPopup popup = prefab.AddComponent<HMPII_MyRoomItemPopup>();
			popup.ItemImageSprite = Sprite(prefab, "ItemImageSprite");
			popup.NameLabel = Label(prefab, "NameLabel");
			popup.HMPII_AccSprite = Sprite(prefab, "HMPII_AccSprite");
			popup.HMPII_AccInfoLabel = Label(prefab, "HMPII_AccInfoLabel");
			popup.HMPII_EnchantInfoLabel = Label(prefab, "HMPII_EnchantInfoLabel");
			ShopButton(Child(prefab, "BtnGroup"), "HMPII_EnchantOkBtn", typeof(HMPII_EnchantOkBtn));
		});
		Resources.RegisterPrefab("HMPER_MyRoomEnchantSuccessPopup", prefab =>
		{
			HMPER_MyRoomEnchantSuccessPopup popup = prefab.GetComponent<HMPER_MyRoomEnchantSuccessPopup>();
			popup.RightEquipImageSprite = Sprite(prefab, "RightEquipImageSprite");
			popup.RightNameLabel = Label(prefab, "RightNameLabel");
			popup.RightStatLabel = Label(prefab, "RightStatLabel");
			popup.RightStatNormalLabel = Label(prefab, "RightStatNormalLabel");
			ShopButton(Child(prefab, "BtnGroup"), "HMPER_ConfirmBtn", typeof(HMPER_ConfirmBtn));
		});

		// The sale: its buttons read and close the popup three levels above them.
		Resources.RegisterPrefab("HMPIS_MyRoomSellPopup", prefab =>
		{
			HMPIS_MyRoomSellPopup popup = prefab.GetComponent<HMPIS_MyRoomSellPopup>();
			popup.AccImageSprite = Sprite(prefab, "AccImageSprite");
			popup.ItemImageSprite = Sprite(prefab, "ItemImageSprite");
			popup.SkillImageSprite = Sprite(prefab, "SkillImageSprite");
			popup.NameLabel = Label(prefab, "NameLabel");
			popup.GemSprite = Sprite(prefab, "GemSprite");
			popup.CoinSprite = Sprite(prefab, "CoinSprite");
			popup.PriceLabel = Label(prefab, "PriceLabel");
			GameObject group = Child(Child(prefab, "PopupGroup"), "BtnGroup");
			ShopButton(group, "HMPIS_ConfirmBtn", typeof(HMPIS_ConfirmBtn));
			ShopButton(group, "HMPIS_CancelBtn", typeof(HMPIS_CancelBtn));
		});
	}
	#endregion

	#region Shop
	static void RegisterShopStorePrefabs()
	{
		// The worn accessory, skill slots and inventory beside the shop.
		Resources.RegisterPrefab("HMSI_ShopInvenScrollView", prefab =>
		{
			HMSI_ShopInvenScrollView view = prefab.GetComponent<HMSI_ShopInvenScrollView>();
			view.DragCamera = Child(prefab, "InvenScrollViewCamera", typeof(UIDraggableCamera)).GetComponent<UIDraggableCamera>();
			view.Offset = Child(prefab, "MSIStandInvenList_Offset");
			ShopSlots(prefab, "SlotGroup", out view.SlotEquipSpriteList, out view.SlotItemSpriteList, out view.SlotItemCntLabelList);
		});

		// The goods list with its category buttons (HMSI_CateBtn picks the category by its name).
		Resources.RegisterPrefab("HMSI_ShopMenuScrollView", prefab =>
		{
			HMSI_ShopMenuScrollView view = prefab.GetComponent<HMSI_ShopMenuScrollView>();
			view.HMSIStandTopItemScrollViewCameraGam = Child(prefab, "HMSIStandTopItemScrollViewCamera", typeof(UIDraggableCamera), typeof(SpringPosition));
			view.DragCamera = view.HMSIStandTopItemScrollViewCameraGam.GetComponent<UIDraggableCamera>();
			view.Offset = Child(prefab, "ShopMenuList_Offset", typeof(UITable));
			view.Table = view.Offset.GetComponent<UITable>();
			GameObject categories = Child(prefab, "CategoryGroup");
			foreach (string name in new[] { "HMSI_CateAllBtn", "HMSI_CateSkilllBtn", "HMSI_CateEnchantBtn", "HMSI_CatePotionBtn" })
				ShopButton(categories, name, typeof(HMSI_CateBtn)).GetComponent<HMSI_CateBtn>().ShopMenuScrollViewSc = view;
		});

		// One of the goods.
		Resources.RegisterPrefab("HMSI_ShopSampleBtn", prefab =>
		{
			prefab.AddComponent<BoxCollider>();
			prefab.AddComponent<UIDragCamera>();
			HMSI_ShopSampleBtn goods = prefab.GetComponent<HMSI_ShopSampleBtn>();
			goods.SSCoinSprite = Sprite(prefab, "SSCoinSprite");
			goods.SSGemSprite = Sprite(prefab, "SSGemSprite");
			goods.SSItemSlotSprite = Sprite(prefab, "SSItemSlotSprite");
			goods.SSSkillSlotSprite = Sprite(prefab, "SSSkillSlotSprite");
			goods.SSSelSprite = Sprite(prefab, "SSSelSprite");
			goods.SSNameLabel = Label(prefab, "SSNameLabel");
			goods.SSPriceLabel = Label(prefab, "SSPriceLabel");
		});

		// Buying one, or a set of ten; the buttons read the popup two levels above them, and the exit closes it.
		Resources.RegisterPrefab("HMPISP_MyRoomShopitemPopup", prefab =>
		{
			Widgets(prefab.GetComponent<HMPISP_MyRoomShopitemPopup>());
			GameObject group = Child(prefab, "BtnGroup");
			ShopButton(group, "HMPISP_PurchaseBtn", typeof(HMPISP_PurchaseBtn));
			ShopButton(group, "HMPISP_SetPurchaseBtn", typeof(HMPISP_SetPurchaseBtn));
			ShopButton(group, "HCommon_ExitBtn", typeof(HCommon_ExitBtn));
		});
		Resources.RegisterPrefab("HMPISP_MyRoomShopSetitemPopup", prefab =>
		{
			Widgets(prefab.GetComponent<HMPISP_MyRoomShopSetitemPopup>());
			GameObject group = Child(prefab, "BtnGroup");
			ShopButton(group, "HMPISP_SetItemPurchaseBtn", typeof(HMPISP_SetItemPurchaseBtn));
			ShopButton(group, "HCommon_ExitBtn", typeof(HCommon_ExitBtn));
		});
	}
	#endregion

	#region Charge shop
	static void RegisterShopChargePrefabs()
	{
		// The frame: tabs, exit and the ticket display that mirrors the lobby's.
		Resources.RegisterPrefab("HPC_ChargePopup", prefab =>
		{
			GameObject tabs = Child(prefab, "TabGroup");
			ShopButton(tabs, "HPC_CoinOffTabBtn", typeof(HPC_CoinOffTabBtn));
			ShopButton(tabs, "HPC_GemOffTabBtn", typeof(HPC_GemOffTabBtn));
			ShopButton(tabs, "HPC_TicketOffTabBtn", typeof(HPC_TicketOffTabBtn));
			ShopButton(prefab, "HPC_ExitBtn", typeof(HPC_ExitBtn));
			GameObject tickets = Child(prefab, "HPC_TicketGroup", typeof(HPC_TicketGroup));
			HPC_TicketGroup group = tickets.GetComponent<HPC_TicketGroup>();
			group.TimeLabel = Label(tickets, "TimeLabel");
			group.TiketGameList = new List<GameObject>();
			for (int i = 0; i < 5; i++)
				group.TiketGameList.Add(Child(tickets, "Ticket" + i, typeof(UISprite)));
		});

		// The tabs: a pack button under Btn<index> (HPC_Btns reads the index from the parent's name).
		Resources.RegisterPrefab("HPC_TabCoin", prefab => prefab.GetComponent<HPC_TabCoin>().BtnList = ShopPackButtons(prefab, "HPC_CoinBtn"));
		Resources.RegisterPrefab("HPC_TabGem", prefab => prefab.GetComponent<HPC_TabGem>().BtnList = ShopPackButtons(prefab, "HPC_GemBtn"));
		Resources.RegisterPrefab("HPC_TabTicket", prefab => prefab.GetComponent<HPC_TabTicket>().BtnList = ShopPackButtons(prefab, "HPC_TicketBtn"));

		Resources.RegisterPrefab("HPCB_ChargeBuyPopup", prefab =>
		{
			HPCB_ChargeBuyPopup popup = prefab.GetComponent<HPCB_ChargeBuyPopup>();
			popup.HPCB_AmountCoinGemTicketSprite = Sprite(prefab, "HPCB_AmountCoinGemTicketSprite");
			popup.HPCB_CoinGemSprite = Sprite(prefab, "HPCB_CoinGemSprite");
			popup.HPCB_ItemNameLabel = Label(prefab, "HPCB_ItemNameLabel");
			popup.HPCB_PriceLabel = Label(prefab, "HPCB_PriceLabel");
			popup.ConfirmBtnSc = ShopButton(prefab, "HPCB_ConfirmBtn", typeof(HPCB_ConfirmBtn)).GetComponent<HPCB_ConfirmBtn>();
		});
	}

	static List<HPCBtns> ShopPackButtons(GameObject tab, string buttonName)
	{
		tab.AddComponent<Animation>();
		List<HPCBtns> list = new List<HPCBtns>();
		for (int i = 0; i < 3; i++)
		{
			GameObject pack = Child(tab, "Btn" + i);
			ShopButton(pack, buttonName, typeof(HPC_Btns));
			list.Add(new HPCBtns { PriceLabel = Label(pack, "PriceLabel"), CoinLabel = Label(pack, "CoinLabel"), BonusLabel = Label(pack, "BonusLabel") });
		}
		return list;
	}
	#endregion

	#region Parts
	// A button: the script and the collider that touches hit.
	static GameObject ShopButton(GameObject parent, string name, Type script)
	{
		return Child(parent, name, script, typeof(BoxCollider));
	}
	#endregion
}
