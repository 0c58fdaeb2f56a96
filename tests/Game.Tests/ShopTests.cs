/*
 * Each test signs in with Lobby, opens a lobby screen with Open, clicks through it, then waits
 * with Reply for the game server's answer to land. Checks cover both sides of a request: the
 * client's Mng.I.MeUserInfo.UserTable and labels, and the server account that Account fetches by
 * fbid. An account seeded in Lobby's setup is only seen by the client after the second sign-in, so
 * tests pass their goods there rather than editing the account later. Reply's frame cap bounds
 * every wait, and its result is asserted so a missing reply fails the test.
 */
using System;
using System.Collections.Generic;
using GameServer;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The lobby's character, my room, shop and charge shop screens: each job from its click through
	/// the game server stand-in to the reply's handler and what it shows. Goods for a test are put in
	/// the account on the server before a second sign-in, which loads them as the game would.
	/// </summary>
	public class ShopTests
	{
		#region Characters
		[Fact]
		public void SelectingAnOwnedCharacterSavesItAndReturnsToTheMenu()
		{
			// Character 1100 is added to the account at level 3, so after the second sign-in its
			// slot is owned and can be selected.
			Lobby("312001", a => { a.AddCharacter(1100); a.Characters[1100].Level = 3; });
			Open<HMS_CharSelBtn>();
			Engine.Click(GameObject.Find("1100(Clone)"));
			// Its stats at its own level 3 (12 + 2 attack), not at the worn character's level 1.
			Assert.Equal("14", GameObject.Find("ChStatusAttackValueLabel").GetComponent<UILabel>().text);
			// The select button sends the save, and the check below waits for the scene to go back
			// to the main menu.
			World.Click("HCS_SelectBtn");

			// Only after the reply do the client table and the server account both name 1100 as
			// the worn character.
			Assert.True(Reply(() => HMainMenuSceneMng.I.GetCurrentScene() is HMainMenuScene));
			Assert.Equal(1100, Mng.I.MeUserInfo.UserTable.character);
			Assert.Equal(1100, Account("312001").Character);
		}

		[Fact]
		public void BuyingACharacterUnlocksItsSlotAndItsOwnLook()
		{
			// A default account: the check for 0 gems afterwards shows that this purchase spends
			// every gem the account started with.
			Lobby("312002");
			Open<HMS_CharSelBtn>();
			Engine.Click(GameObject.Find("1200(Clone)"));
			World.Click("HCS_PurchaseBtn");
			World.Click("HCSP_PurchaseBtn");
			// The purchase popup closing is the sign that the reply was handled.
			Assert.True(Reply(() => GameObject.Find("HCSP_CharPurchasePopup(Clone)") == null));

			// The slot is found again by its clone name; the lock sprite turned off is how the
			// slot shows the character as owned.
			HCS_SlotsBtn slot = GameObject.Find("1200(Clone)").GetComponent<HCS_SlotsBtn>();
			Assert.False(slot.UILockSprite.enabled);
			Assert.Equal("Selen", slot.NameLabel.text);
			Assert.Equal(0, Mng.I.MeUserInfo.UserTable.gem);
			Assert.True(Account("312002").Characters.ContainsKey(1200));
			// Its own look is owned with it, so the skin list offers it to wear, not to buy.
			World.Click("HCS_SkinBtn");
			Assert.False(GameObject.Find("HCS_SkinSlot_1200(Clone)").GetComponent<HCS_SkinSlotBtn>().ChSkinSlotGemSprite.enabled);
		}

		[Fact]
		public void TooFewGemsForACharacterSendsNothingAndGoesBackToTheOwnedOne()
		{
			Lobby("312003");
			Open<HMS_CharSelBtn>();
			// 1400 costs more than the default account's gems, so the purchase is refused before
			// any request is made.
			Engine.Click(GameObject.Find("1400(Clone)"));
			World.Click("HCS_PurchaseBtn");
			World.Click("HCSP_PurchaseBtn");
			// Only two frames run, with no Reply, because no server reply is expected here.
			Engine.RunFrames(2);

			Assert.Equal(Message(15), Line1());
			// The selection falls back to 1000, the character the account wears.
			Assert.Equal(1000, (HMainMenuSceneMng.I.GetCurrentScene() as HCharSelScene).nSelectCharNum);
			Assert.Null(GameObject.Find("HCSP_CharPurchasePopup(Clone)"));
			Assert.False(Account("312003").Characters.ContainsKey(1400));
		}

		[Fact]
		public void BuyingASkinWearsItAndRebuildsTheSlots()
		{
			Lobby("312004");
			Open<HMS_CharSelBtn>();
			World.Click("HCS_SkinBtn");
			// Skin 1001 is a look of the worn character 1000; buying it wears it at once.
			Engine.Click(GameObject.Find("HCS_SkinSlot_1001(Clone)"));
			World.Click("HCS_SelSkinPurchaseBtn");

			// The slots are rebuilt with the new look, so the wait is for a 1001 slot to exist.
			Assert.True(Reply(() => GameObject.Find("1001(Clone)") != null));
			Assert.Equal(1001, Mng.I.MeUserInfo.UserTable.character);
			Assert.Equal(10, Mng.I.MeUserInfo.UserTable.gem);
			Assert.True(GameObject.Find("1001(Clone)").GetComponent<HCS_SlotsBtn>().UISelectSprite.enabled);
			// The server keeps the skin on character 1000's entry, while the client's worn number
			// becomes 1001; the gems fall to 10.
			Assert.Equal(1001, Account("312004").Characters[1000].Skin);
		}
		#endregion

		#region My room
		[Fact]
		public void MyRoomShowsTheAccountsSlotsAndInventory()
		{
			// Inven is zero-based and Cell is one-based: Inven[0] shows in Cell(1) and Inven[2] in
			// Cell(3), which leaves Cell(2) with every sprite off. SkillSlots[0] shows in the
			// first skill slot.
			Lobby("312010", a => { a.Inven[0] = new InvenItem(9000, 3); a.Inven[2] = new InvenItem(5000, 1); a.SkillSlots[0] = new InvenItem(9101, 2); });
			Open<HMM_TopMyRoomBtn>();
			Assert.True(Reply(() => HMainMenuSceneMng.I.GetCurrentScene() is HMyRoomEquipScene));

			Assert.Equal("Skill9000", Cell(1).SkillSlotSprite.spriteName);
			Assert.Equal("3", Cell(1).CountLabel.text);
			Assert.False(Cell(2).SkillSlotSprite.enabled || Cell(2).ItemSlotSprite.enabled || Cell(2).AccSlotSprite.enabled);
			Assert.Equal("Acc5000", Cell(3).AccSlotSprite.spriteName);
			HME_MyRoomEquipScene room = GameObject.Find("HME_MyRoomEquipScene(Clone)").GetComponent<HME_MyRoomEquipScene>();
			Assert.Equal("Skill9101", room.SlotItemSpriteList[0].spriteName);
			Assert.Equal("2", room.SlotItemCntLabelList[0].text);
			Assert.False(room.SlotEquipSpriteList[0].enabled);
			// With no accessory worn the attack label is the bare 10; the next test sees "10 (+2)"
			// once accessory 5000 is on.
			Assert.Equal("10", room.AttackValueLabel.text);
		}

		[Fact]
		public void AnAccessoryIsWornFromTheInventoryAndTakenOffAgain()
		{
			Lobby("312011", a => a.Inven[2] = new InvenItem(5000, 1));
			Open<HMM_TopMyRoomBtn>();
			Assert.True(Reply(() => HMainMenuSceneMng.I.GetCurrentScene() is HMyRoomEquipScene));
			HME_MyRoomEquipScene room = GameObject.Find("HME_MyRoomEquipScene(Clone)").GetComponent<HME_MyRoomEquipScene>();

			// Cell(3) holds Inven[2], accessory 5000.
			Engine.Click(Cell(3).gameObject);
			World.Click("HMPII_EquipUsingBtn");
			// The worn slot's sprite turning on marks the reply; the cell then empties, and the
			// server records 5000 as the worn accessory.
			Assert.True(Reply(() => room.SlotEquipSpriteList[0].enabled));
			Assert.Equal("Acc5000", room.SlotEquipSpriteList[0].spriteName);
			Assert.False(Cell(3).AccSlotSprite.enabled);
			Assert.Equal("10 (+2)", room.AttackValueLabel.text);
			Assert.Equal(5000, Account("312011").Acc.Num);

			// Clicking the worn slot opens its popup with the release button.
			World.Click("HME_QuipIconSlotsBtn");
			World.Click("HMPII_EquipReleaseBtn");
			Assert.True(Reply(() => !room.SlotEquipSpriteList[0].enabled));
			// The inventory is empty by this point, and the released accessory comes back in
			// Cell(1), not in Cell(3) where it began.
			Assert.Equal("Acc5000", Cell(1).AccSlotSprite.spriteName);
			Assert.Equal("10", room.AttackValueLabel.text);
			Assert.Null(Account("312011").Acc);
		}

		[Fact]
		public void TakingOffAnAccessoryIntoAFullInventoryIsRefused()
		{
			// A worn accessory, with every inventory slot filled, so the release has nowhere to
			// go.
			Lobby("312012", a =>
			{
				a.Acc = new InvenItem(5000, 1);
				for (int i = 0; i < a.Inven.Length; i++)
					a.Inven[i] = new InvenItem(5100, 1);
			});
			Open<HMM_TopMyRoomBtn>();
			Assert.True(Reply(() => HMainMenuSceneMng.I.GetCurrentScene() is HMyRoomEquipScene));
			World.Click("HME_QuipIconSlotsBtn");
			World.Click("HMPII_EquipReleaseBtn");

			// The refusal arrives as message 19, and both the client's worn slot and the server's
			// Acc still hold 5000.
			Assert.True(Reply(() => GameObject.Find("Line1Label") != null));
			Assert.Equal(Message(19), Line1());
			Assert.Equal(5000, Mng.I.MeUserInfo.UserTable.SlotAcc.num);
			Assert.Equal(5000, Account("312012").Acc.Num);
		}

		[Fact]
		public void ASkillIsPutInASlotAndTakenOutAgain()
		{
			Lobby("312013", a => a.Inven[0] = new InvenItem(9000, 3));
			Open<HMM_TopMyRoomBtn>();
			Assert.True(Reply(() => HMainMenuSceneMng.I.GetCurrentScene() is HMyRoomEquipScene));
			HME_MyRoomEquipScene room = GameObject.Find("HME_MyRoomEquipScene(Clone)").GetComponent<HME_MyRoomEquipScene>();

			// Cell(1) holds skill 9000 ×3, and the whole stack of 3 moves into the first skill
			// slot.
			Engine.Click(Cell(1).gameObject);
			World.Click("HMPII_ItemUsingBtn");
			Assert.True(Reply(() => room.SlotItemSpriteList[0].enabled));
			Assert.Equal("Skill9000", room.SlotItemSpriteList[0].spriteName);
			Assert.Equal("3", room.SlotItemCntLabelList[0].text);
			Assert.False(Cell(1).SkillSlotSprite.enabled);

			// ItemSlot_1 is the first skill slot's object; releasing it returns the skill to
			// Cell(1) and clears the server's SkillSlots[0].
			Engine.Click(GameObject.Find("ItemSlot_1"));
			World.Click("HMPII_ItemReleaseBtn");
			Assert.True(Reply(() => !room.SlotItemSpriteList[0].enabled));
			Assert.Equal("Skill9000", Cell(1).SkillSlotSprite.spriteName);
			Assert.Null(Account("312013").SkillSlots[0]);
		}

		[Fact]
		public void UsingAPotionAddsItsBattlesOfBoost()
		{
			// Two potions 2000 sit in Inven[1], shown in Cell(2); one use leaves 1, and the test
			// expects a buff count of 5 on both sides.
			Lobby("312014", a => a.Inven[1] = new InvenItem(2000, 2));
			Open<HMM_TopMyRoomBtn>();
			Assert.True(Reply(() => HMainMenuSceneMng.I.GetCurrentScene() is HMyRoomEquipScene));
			Engine.Click(Cell(2).gameObject);
			World.Click("HMPII_ItemUsingBtn");

			Assert.True(Reply(() => Mng.I.MeUserInfo.UserTable.buffcount == 5));
			Assert.Equal("1", Cell(2).CountLabel.text);
			Assert.Equal(5, Account("312014").BuffCount);
		}

		[Fact]
		public void EnchantingAnAccessoryUsesAStoneAndShowsTheResult()
		{
			// Accessory 5000 in Cell(1) and two stones 1000 in Cell(2); one enchant uses one
			// stone, leaving 1, and raises the server's enchant to 1.
			Lobby("312015", a => { a.Inven[0] = new InvenItem(5000, 1); a.Inven[1] = new InvenItem(1000, 2); });
			Open<HMM_TopMyRoomBtn>();
			Assert.True(Reply(() => HMainMenuSceneMng.I.GetCurrentScene() is HMyRoomEquipScene));
			Engine.Click(Cell(1).gameObject);
			World.Click("HMPII_EnchantBtn");
			World.Click("HMPII_EnchantOkBtn");

			Assert.True(Reply(() => GameObject.Find("HMPER_MyRoomEnchantSuccessPopup(Clone)") != null));
			HMPER_MyRoomEnchantSuccessPopup result = GameObject.Find("HMPER_MyRoomEnchantSuccessPopup(Clone)").GetComponent<HMPER_MyRoomEnchantSuccessPopup>();
			Assert.Equal("+1 Power Ring", result.RightNameLabel.text);
			// The stat label is only checked by its end, "1/5".
			Assert.EndsWith("1/5", result.RightStatNormalLabel.text);
			Assert.Equal("1", Cell(2).CountLabel.text);
			Assert.Equal(1, Account("312015").Inven[0].Enchant);
		}

		[Fact]
		public void EnchantingWithoutAStoneIsRefused()
		{
			// No stone in the inventory: message 45, the enchant popup is closed, and the enchant
			// stays 0.
			Lobby("312016", a => a.Inven[0] = new InvenItem(5000, 1));
			Open<HMM_TopMyRoomBtn>();
			Assert.True(Reply(() => HMainMenuSceneMng.I.GetCurrentScene() is HMyRoomEquipScene));
			Engine.Click(Cell(1).gameObject);
			World.Click("HMPII_EnchantBtn");
			World.Click("HMPII_EnchantOkBtn");

			Assert.True(Reply(() => GameObject.Find("Line1Label") != null));
			Assert.Equal(Message(45), Line1());
			Assert.Null(GameObject.Find("HMPII_ShopEnchantPopup(Clone)"));
			Assert.Equal(0, Account("312016").Inven[0].Enchant);
		}

		[Fact]
		public void SellingAStackPaysThePriceItsPopupShows()
		{
			// The stack of 2 potions is in Inven[1], which is Cell(2) and InvenItemDic key 2.
			Lobby("312017", a => a.Inven[1] = new InvenItem(2000, 2));
			Open<HMM_TopMyRoomBtn>();
			Assert.True(Reply(() => HMainMenuSceneMng.I.GetCurrentScene() is HMyRoomEquipScene));
			// The coins are read from the server before the sale, so the gain can be checked
			// exactly.
			int before = Account("312017").Coin;
			Engine.Click(Cell(2).gameObject);
			World.Click("HMPII_SellBtn");
			UILabel price = GameObject.Find("HMPIS_MyRoomSellPopup(Clone)").GetComponent<HMPIS_MyRoomSellPopup>().PriceLabel;
			// The price the popup shows, 180 for the stack, is what the server pays.
			Assert.Equal("180", price.text);
			World.Click("HMPIS_ConfirmBtn");

			Assert.True(Reply(() => GameObject.Find("HMPIS_MyRoomSellPopup(Clone)") == null));
			Assert.Equal(Message(44), Line1());
			Assert.Equal(before + 180, Account("312017").Coin);
			Assert.Equal(Account("312017").Coin, Mng.I.MeUserInfo.UserTable.coin);
			// A num of -1 is what these tests take as an emptied inventory slot.
			Assert.Equal(-1, Mng.I.MeUserInfo.UserTable.InvenItemDic[2].num);
			// The cell empties and the header's coins follow.
			Assert.False(Cell(2).CountLabel.enabled);
			// The header's coin label updates later than the cell, so this is a separate wait.
			Assert.True(Reply(() => GameObject.Find("HM_TopCoinLabel").GetComponent<UILabel>().text == (before + 180).ToString()));
		}

		[Fact]
		public void TheWornAccessoryIsSoldFromItsSlot()
		{
			// Only a worn accessory, which is sold straight from its slot.
			Lobby("312018", a => a.Acc = new InvenItem(5000, 1));
			Open<HMM_TopMyRoomBtn>();
			Assert.True(Reply(() => HMainMenuSceneMng.I.GetCurrentScene() is HMyRoomEquipScene));
			HME_MyRoomEquipScene room = GameObject.Find("HME_MyRoomEquipScene(Clone)").GetComponent<HME_MyRoomEquipScene>();
			int before = Account("312018").Coin;
			// The worn slot's popup also offers the sell button.
			World.Click("HME_QuipIconSlotsBtn");
			World.Click("HMPII_SellBtn");
			World.Click("HMPIS_ConfirmBtn");

			Assert.True(Reply(() => !room.SlotEquipSpriteList[0].enabled));
			Assert.Null(Account("312018").Acc);
			// This accessory pays 300.
			Assert.Equal(before + 300, Account("312018").Coin);
		}
		#endregion

		#region Shop
		[Fact]
		public void TheShopListsTheGoodsAndItsCategoriesFilterThem()
		{
			Lobby("312020");
			Open<HMM_TopShopBtn>();
			Assert.True(Reply(() => HMainMenuSceneMng.I.GetCurrentScene() is HMyRoomShopScene));

			// The default catalog has 11 goods, ordered by index, and the first is selected when
			// the shop opens.
			List<HMSI_ShopSampleBtn> goods = Goods();
			Assert.Equal(11, goods.Count);
			Assert.Equal("Power Up", goods[0].SSNameLabel.text);
			Assert.Equal("100", goods[0].SSPriceLabel.text);
			Assert.True(goods[0].SSSelSprite.enabled);
			// The potion category leaves a single good, so the list is read again after a frame.
			Engine.Click(GameObject.Find("HMSI_CatePotionBtn"));
			Engine.Frame();
			goods = Goods();
			Assert.Single(goods);
			Assert.Equal("Power Potion", goods[0].SSNameLabel.text);
		}

		[Fact]
		public void BuyingASkillPutsItInTheInventory()
		{
			Lobby("312021");
			Open<HMM_TopShopBtn>();
			Assert.True(Reply(() => HMainMenuSceneMng.I.GetCurrentScene() is HMyRoomShopScene));
			// Goods()[0] is the 100-coin skill.
			Engine.Click(Goods()[0].gameObject);
			World.Click("HMPISP_PurchaseBtn");

			Assert.True(Reply(() => GameObject.Find("HMPISP_MyRoomShopitemPopup(Clone)") == null));
			Assert.Equal(Message(43), Line1());
			// The shop scene has its own inventory list; the bought skill appears in its first
			// cell with a count of 1.
			HMSI_InvenSampleBtn cell = (HMainMenuSceneMng.I.GetCurrentScene() as HMyRoomShopScene).InvenInfoGamList[0].GetComponent<HMSI_InvenSampleBtn>();
			Assert.Equal("Skill9000", cell.SkillSlotSprite.spriteName);
			Assert.Equal("1", cell.CountLabel.text);
			Assert.Equal(Account("312021").Coin, Mng.I.MeUserInfo.UserTable.coin);
		}

		[Fact]
		public void BuyingWithTooFewCoinsIsRefused()
		{
			// 50 coins is less than the 100 price: message 42, slot 1 stays -1, and the server's
			// Inven[0] stays null.
			Lobby("312022", a => a.Coin = 50);
			Open<HMM_TopShopBtn>();
			Assert.True(Reply(() => HMainMenuSceneMng.I.GetCurrentScene() is HMyRoomShopScene));
			Engine.Click(Goods()[0].gameObject);
			World.Click("HMPISP_PurchaseBtn");

			Assert.True(Reply(() => GameObject.Find("Line1Label") != null));
			Assert.Equal(Message(42), Line1());
			Assert.Equal(-1, Mng.I.MeUserInfo.UserTable.InvenItemDic[1].num);
			Assert.Null(Account("312022").Inven[0]);
		}

		[Fact]
		public void BuyingASetGivesTenForThePriceOfNine()
		{
			Lobby("312023");
			Open<HMM_TopShopBtn>();
			Assert.True(Reply(() => HMainMenuSceneMng.I.GetCurrentScene() is HMyRoomShopScene));
			int before = Account("312023").Coin;
			Engine.Click(Goods()[0].gameObject);
			World.Click("HMPISP_SetPurchaseBtn");
			// The set popup asks 900, which is nine times the 100 price, and the set adds 10 to
			// the stack.
			Assert.Equal("900", GameObject.Find("HMPISP_MyRoomShopSetitemPopup(Clone)").GetComponent<HMPISP_MyRoomShopSetitemPopup>().HMPISP_ItemPriceLabel.text);
			World.Click("HMPISP_SetItemPurchaseBtn");

			Assert.True(Reply(() => GameObject.Find("HMPISP_MyRoomShopSetitemPopup(Clone)") == null));
			Assert.Equal("10", (HMainMenuSceneMng.I.GetCurrentScene() as HMyRoomShopScene).InvenInfoGamList[0].GetComponent<HMSI_InvenSampleBtn>().CountLabel.text);
			Assert.Equal(before - 900, Account("312023").Coin);
		}
		#endregion

		#region Charge shop
		[Fact]
		public void TheChargeShopShowsThePacksOfEachTab()
		{
			Lobby("312030");
			// The ticket display must exist before the charge popup opens.
			TicketGroup();
			Open<HMM_TopTicketBtn>();
			// Store data arrives asynchronously, so the wait is for pack Btn1's price label to be
			// filled.
			Transform pack = GameObject.Find("HPC_TabCoin(Clone)").transform.Find("Btn1");
			Assert.True(Reply(() => !string.IsNullOrEmpty(pack.Find("PriceLabel").GetComponent<UILabel>().text)));
			Assert.Equal("5,000", pack.Find("PriceLabel").GetComponent<UILabel>().text);
			Assert.Equal("45", pack.Find("CoinLabel").GetComponent<UILabel>().text);
			Assert.Equal("Bonus 10%", pack.Find("BonusLabel").GetComponent<UILabel>().text);

			World.Click("HPC_TicketOffTabBtn");
			Engine.Frame();
			// Switching to the ticket tab destroys the coin tab's object.
			Assert.Null(GameObject.Find("HPC_TabCoin(Clone)"));
			Assert.Equal("10", GameObject.Find("HPC_TabTicket(Clone)").transform.Find("Btn1/PriceLabel").GetComponent<UILabel>().text);
			World.Click("HPC_ExitBtn");
			Engine.Frame();
			Assert.Null(GameObject.Find("HPC_ChargePopup(Clone)"));
		}

		[Fact]
		public void CoinsAndTicketsAreBoughtWithGems()
		{
			// With 100 gems and no tickets, coin pack Btn0 costs 10 gems (100→90) for 1000 coins,
			// and ticket pack Btn0 costs 5 gems (90→85) for 5 tickets.
			Lobby("312031", a => { a.Gem = 100; a.Ticket = 0; });
			HMM_TicketGroup tickets = TicketGroup();
			Open<HMM_TopTicketBtn>();
			Assert.True(Reply(() => Mng.I.StoreData.CoinData.Count > 0));
			int coins = Account("312031").Coin;
			Engine.Click(GameObject.Find("HPC_TabCoin(Clone)").transform.Find("Btn0/HPC_CoinBtn").gameObject);
			World.Click("HPCB_ConfirmBtn");
			Assert.True(Reply(() => GameObject.Find("HPCB_ChargeBuyPopup(Clone)") == null));
			Assert.Equal(90, Mng.I.MeUserInfo.UserTable.gem);
			Assert.Equal(coins + 1000, Mng.I.MeUserInfo.UserTable.coin);

			// The result message is closed before the ticket tab can be reached.
			World.Click("HCommon_Exit3Btn");
			World.Click("HPC_TicketOffTabBtn");
			Engine.Click(GameObject.Find("HPC_TabTicket(Clone)").transform.Find("Btn0/HPC_TicketBtn").gameObject);
			World.Click("HPCB_ConfirmBtn");
			Assert.True(Reply(() => Mng.I.MeUserInfo.UserTable.ticket == 5));
			Assert.Equal(85, Account("312031").Gem);
			// At 5 tickets the timer reads "Max" and stops.
			Assert.Equal("Max", tickets.TimeLabel.text);
			Assert.False(HEtcMng.I.TicketMng.bStartTime);
		}

		[Fact]
		public void GemsForMoneyAreGrantedOnlyWhenTheStoreIsPaid()
		{
			Lobby("312032");
			TicketGroup();
			Open<HMM_TopTicketBtn>();
			// Gem packs only exist once the store data has arrived.
			Assert.True(Reply(() => Mng.I.StoreData.GemData.Count > 0));
			World.Click("HPC_GemOffTabBtn");
			GameObject pack = GameObject.Find("HPC_TabGem(Clone)").transform.Find("Btn1/HPC_GemBtn").gameObject;
			Engine.Click(pack);
			World.Click("HPCB_ConfirmBtn");
			Engine.RunFrames(30);

			// Unpaid: message 66, the gems stay at the starting 30 on both sides, and no gem-buy
			// request is logged.
			Assert.Equal(Message(66), Line1());
			Assert.Equal(30, Mng.I.MeUserInfo.UserTable.gem);
			Assert.Equal(30, Account("312032").Gem);
			Assert.DoesNotContain(Engine.LogLines, l => l.StartsWith("SendShopGemBuy"));

			// Paid: the pack of 55 with its 10% bonus.
			World.Click("HCommon_Exit3Btn");
			Engine.Click(pack);
			// Makes the next store purchase succeed, so the same pack goes through to the server
			// this time.
			OnePF.OpenIAB.PayNextPurchase("GPA.1234-5678", "signature");
			World.Click("HPCB_ConfirmBtn");
			UILabel header = ((HM_TopGemLabel_Update)UnityEngine.Object.FindObjectOfType(typeof(HM_TopGemLabel_Update))).Label;
			// The header goes from 30 to 90, and so does the server account.
			Assert.True(Reply(() => header.text == "90"));
			Assert.Contains(Engine.LogLines, l => l.StartsWith("SendShopGemBuy"));
			Assert.Equal(Message(43), Line1());
			Assert.Equal(90, Account("312032").Gem);
			Assert.Null(GameObject.Find("HPCB_ChargeBuyPopup(Clone)"));
		}

		[Fact]
		public void AnEmptiedTicketTimerFetchesTheRechargedTicket()
		{
			DateTime start = DateTime.Now;
			// Server time follows Time.time, so the frames the test runs also move the server's
			// clock.
			World.Server.Clock = () => start.AddSeconds(Time.time);
			try
			{
				// 4 tickets, with the recharge time set 597 seconds back; the test expects the
				// timer to start and, within Reply's frames, to bring the fifth ticket.
				Lobby("312033", a => { a.Ticket = 4; a.TicketFrom = start.AddSeconds(Time.time - 597); });
				HMM_TicketGroup tickets = TicketGroup();
				Assert.True(Reply(() => HEtcMng.I.TicketMng.bStartTime));

				Assert.True(Reply(() => Mng.I.MeUserInfo.UserTable.ticket == 5));
				Engine.Frame();
				Assert.Equal("Max", tickets.TimeLabel.text);
				// The fifth ticket object, index 4, is shown.
				Assert.True(tickets.TiketGameList[4].active);
				Assert.False(HEtcMng.I.TicketMng.bStartTime);
			}
			finally
			{
				// Restores the wall clock even when an assert fails, so later tests see real time.
				World.Server.Clock = () => DateTime.Now;
			}
		}
		#endregion

		#region Helpers
		// Signs in to the lobby; with setup, changes the new account on the server and signs in again so
		// that the game loads it.
		static void Lobby(string fbid, Action<Account> setup = null)
		{
			// Each sign-in is followed by Settle so its requests have come back before anything
			// else runs.
			World.ToLobby(fbid);
			Settle();
			if (setup != null)
			{
				setup(Account(fbid));
				// The second sign-in makes the client load what setup changed on the server.
				World.ToLobby(fbid);
				Settle();
			}
		}

		// Lets the lobby's first requests (info refresh, catalogs) come back.
		static void Settle()
		{
			Engine.RunFrames(2);
			// No frame cap is given here, unlike Reply.
			Engine.RunUntil(() => WWW.PendingCount == 0);
			Engine.Frame();
		}

		static Account Account(string fbid)
		{
			return World.Server.FindByFbId(fbid);
		}

		// Clicks a lobby menu button; where the menu's prefab doesn't hold it yet, the button is made
		// in the top right group as the menu has it.
		static void Open<T>() where T : MonoBehaviour
		{
			// Open first looks for a live component of type T.
			if (UnityEngine.Object.FindObjectOfType(typeof(T)) == null)
			{
				GameObject button = new GameObject(typeof(T).Name);
				button.AddComponent<T>();
				GameObject group = GameObject.Find("HMM_TopRightGroup");
				if (group != null)
					button.transform.parent = group.transform;
			}
			World.Click(typeof(T).Name);
		}

		// The lobby's ticket display, made as the menu has it where the menu's prefab doesn't hold it yet.
		static HMM_TicketGroup TicketGroup()
		{
			HMM_TicketGroup group = (HMM_TicketGroup)UnityEngine.Object.FindObjectOfType(typeof(HMM_TicketGroup));
			if (group != null)
				return group;
			GameObject go = new GameObject("HMM_TicketGroup");
			group = go.AddComponent<HMM_TicketGroup>();
			group.TimeLabel = new GameObject("TimeLabel").AddComponent<UILabel>();
			group.TiketGameList = new List<GameObject>();
			for (int i = 0; i < 5; i++)
				group.TiketGameList.Add(new GameObject("Ticket" + i));
			// One frame lets the new display run before the caller uses it.
			Engine.Frame();
			return group;
		}

		static bool Reply(Func<bool> done)
		{
			// The cap is 600 frames; one more frame lets the reply's handlers finish; the returned
			// result is for the caller to assert.
			bool ok = Engine.RunUntil(done, 600);
			Engine.Frame();
			return ok;
		}

		static HMSI_InvenSampleBtn Cell(int slot)
		{
			// Cell is one-based, and it only works while the current scene is the my-room equip
			// scene.
			return (HMainMenuSceneMng.I.GetCurrentScene() as HMyRoomEquipScene).InvenInfoGamList[slot - 1].GetComponent<HMSI_InvenSampleBtn>();
		}

		static List<HMSI_ShopSampleBtn> Goods()
		{
			List<HMSI_ShopSampleBtn> goods = new List<HMSI_ShopSampleBtn>((HMSI_ShopSampleBtn[])UnityEngine.Object.FindObjectsOfType(typeof(HMSI_ShopSampleBtn)));
			// Objects are sorted by nIndexNum, so goods[0] is the catalog's first entry.
			goods.Sort((x, y) => x.nIndexNum.CompareTo(y.nIndexNum));
			return goods;
		}

		static string Message(int line)
		{
			// The index is the line of the config's message text list.
			return HConfigMng.I.MessageTextList[line];
		}

		static string Line1()
		{
			return GameObject.Find("Line1Label").GetComponent<UILabel>().text;
		}
		#endregion
	}
}
