using System;
using UnityEngine;
using Xunit;
using GameServer;

namespace Game.Tests
{
	public class ShopTests
	{
		static void Dump() { System.IO.File.WriteAllLines("/tmp/shop/log.txt", Engine.LogLines); }
		static GameObject Btn<T>(string name) where T : MonoBehaviour
		{
			GameObject b = GameObject.Find(name);
			if (b == null) { b = new GameObject(name); b.AddComponent<T>(); }
			return b;
		}
		static bool Wait(Func<bool> c) { return Engine.RunUntil(c, 600); }
		static HMSI_InvenSampleBtn Cell(int slot)
		{
			HMyRoomEquipScene s = HMainMenuSceneMng.I.GetCurrentScene() as HMyRoomEquipScene;
			return s.InvenInfoGamList[slot - 1].GetComponent<HMSI_InvenSampleBtn>();
		}

		[Fact]
		public void Scratch2()
		{
			World.ToLobby("310004");
			Account a = World.Server.FindByFbId("310004");
			Engine.RunFrames(5);
			GameObject b = Btn<HMM_TopShopBtn>("HMM_TopShopBtn");
			Engine.Frame();
			Engine.Click(b);
			Console.WriteLine("shop " + Wait(() => HMainMenuSceneMng.I.GetCurrentScene() is HMyRoomShopScene));
			Engine.RunFrames(2);
			foreach (HMSI_ShopSampleBtn g in (HMSI_ShopSampleBtn[])UnityEngine.Object.FindObjectsOfType(typeof(HMSI_ShopSampleBtn)))
				Console.WriteLine(g.name + " " + g.SSNameLabel.text + " " + g.SSPriceLabel.text);
			World.Click("HMSI_CateBtn".Length > 0 ? "HMSI_CateBtn" : "");
			Engine.Click(GameObject.Find("HMSI_CatePotionBtn"));
			Engine.RunFrames(2);
			foreach (HMSI_ShopSampleBtn g in (HMSI_ShopSampleBtn[])UnityEngine.Object.FindObjectsOfType(typeof(HMSI_ShopSampleBtn)))
				Console.WriteLine("potion " + g.name + " " + g.SSNameLabel.text + " " + g.SSPriceLabel.text);
			Engine.Click(GameObject.Find("HMSI_CateSkilllBtn"));
			Engine.RunFrames(2);
			World.Click("HMSI_ShopSampleBtn");
			World.Click("HMPISP_PurchaseBtn");
			Console.WriteLine("buy " + Wait(() => Mng.I.MeUserInfo.UserTable.InvenItemDic[1].num != -1) + " " + Mng.I.MeUserInfo.UserTable.InvenItemDic[1].num + " coin " + Mng.I.MeUserInfo.UserTable.coin + " acc " + a.Coin);
			Engine.RunFrames(2);
			HMyRoomShopScene s = HMainMenuSceneMng.I.GetCurrentScene() as HMyRoomShopScene;
			Console.WriteLine("cell " + s.InvenInfoGamList[0].GetComponent<HMSI_InvenSampleBtn>().SkillSlotSprite.spriteName + " " + s.InvenInfoGamList[0].GetComponent<HMSI_InvenSampleBtn>().CountLabel.text);
			World.Click("HCommon_Exit3Btn");
			Engine.RunFrames(2);
			World.Click("HMSI_ShopSampleBtn");
			World.Click("HMPISP_SetPurchaseBtn");
			Engine.RunFrames(2);
			Console.WriteLine("setprice " + GameObject.Find("HMPISP_MyRoomShopSetitemPopup(Clone)").GetComponent<HMPISP_MyRoomShopSetitemPopup>().HMPISP_ItemPriceLabel.text);
			World.Click("HMPISP_SetItemPurchaseBtn");
			Console.WriteLine("setbuy " + Wait(() => Mng.I.MeUserInfo.UserTable.InvenItemDic[1].count == 11) + " coin " + Mng.I.MeUserInfo.UserTable.coin + " acc " + a.Coin);
			Engine.RunFrames(2);
			Dump();
		}

		[Fact]
		public void Scratch3()
		{
			World.ToLobby("310005");
			Account a = World.Server.FindByFbId("310005");
			Engine.RunFrames(5);
			GameObject b = Btn<HMM_TopTicketBtn>("HMM_TopTicketBtn");
			Engine.Frame();
			Engine.Click(b);
			Console.WriteLine("charge " + Wait(() => Mng.I.StoreData.CoinData.Count > 0));
			Engine.RunFrames(2);
			GameObject tab = GameObject.Find("HPC_TabCoin(Clone)");
			Console.WriteLine("tab " + tab.GetComponent<HPC_TabCoin>().BtnList[1].PriceLabel.text + " live " + tab.transform.Find("Btn1/PriceLabel").GetComponent<UILabel>().text);
			Engine.Click(tab.transform.Find("Btn0/HPC_CoinBtn").gameObject);
			Engine.RunFrames(2);
			Console.WriteLine("buy popup " + GameObject.Find("HPCB_ItemNameLabel")?.GetComponent<UILabel>().text + " " + GameObject.Find("HPCB_PriceLabel")?.GetComponent<UILabel>().text);
			World.Click("HPCB_ConfirmBtn");
			Console.WriteLine("coinbuy " + Wait(() => Mng.I.MeUserInfo.UserTable.gem != 30) + " gem " + Mng.I.MeUserInfo.UserTable.gem + " coin " + Mng.I.MeUserInfo.UserTable.coin + " acc " + a.Coin);
			World.Click("HPC_TicketOffTabBtn");
			Engine.RunFrames(2);
			tab = GameObject.Find("HPC_TabTicket(Clone)");
			Console.WriteLine("tickettab " + tab.GetComponent<HPC_TabTicket>().BtnList[1].PriceLabel.text);
			World.Click("HPC_GemOffTabBtn");
			Engine.RunFrames(2);
			tab = GameObject.Find("HPC_TabGem(Clone)");
			Console.WriteLine("gemtab " + tab.GetComponent<HPC_TabGem>().BtnList[1].PriceLabel.text + " " + tab.GetComponent<HPC_TabGem>().BtnList[1].CoinLabel.text);
			Engine.Click(tab.transform.Find("Btn0/HPC_GemBtn").gameObject);
			Engine.RunFrames(2);
			World.Click("HPCB_ConfirmBtn");
			Engine.RunFrames(5);
			Console.WriteLine("gem " + Mng.I.MeUserInfo.UserTable.gem + " line " + GameObject.Find("Line1Label")?.GetComponent<UILabel>().text);
			World.Click("HPC_ExitBtn");
			Engine.RunFrames(2);
			Console.WriteLine("closed " + (GameObject.Find("HPC_ChargePopup(Clone)") == null));
			Dump();
		}

		[Fact]
		public void Scratch()
		{
			World.ToLobby("310003");
			Account a = World.Server.FindByFbId("310003");
			a.Inven[0] = new InvenItem(9000, 3);
			a.Inven[1] = new InvenItem(2000, 2);
			a.Inven[2] = new InvenItem(5000, 1);
			a.Inven[3] = new InvenItem(1000, 2);
			Engine.RunFrames(5);
			GameObject b = Btn<HMM_TopMyRoomBtn>("HMM_TopMyRoomBtn");
			Engine.Frame();
			Engine.Click(b);
			Console.WriteLine("equip " + Wait(() => HMainMenuSceneMng.I.GetCurrentScene() is HMyRoomEquipScene));
			Engine.RunFrames(2);
			Console.WriteLine("cell1 " + Cell(1).SkillSlotSprite.spriteName + " " + Cell(1).CountLabel.text + " cell3 " + Cell(3).AccSlotSprite.spriteName);
			// skill mount
			Engine.Click(Cell(1).gameObject);
			World.Click("HMPII_ItemUsingBtn");
			Console.WriteLine("mount " + Wait(() => Mng.I.MeUserInfo.UserTable.SlotSkillDic[1].num == 9000));
			Engine.RunFrames(2);
			// acc mount
			Engine.Click(Cell(3).gameObject);
			World.Click("HMPII_EquipUsingBtn");
			Console.WriteLine("accmount " + Wait(() => Mng.I.MeUserInfo.UserTable.SlotAcc.num == 5000));
			Engine.RunFrames(2);
			// enchant worn acc
			World.Click("HME_QuipIconSlotsBtn");
			World.Click("HMPII_EnchantBtn");
			World.Click("HMPII_EnchantOkBtn");
			Console.WriteLine("enchant " + Wait(() => Mng.I.MeUserInfo.UserTable.SlotAcc.enchant == 1));
			Engine.RunFrames(2);
			Console.WriteLine("success " + GameObject.Find("RightNameLabel")?.GetComponent<UILabel>().text + " / " + GameObject.Find("RightStatLabel")?.GetComponent<UILabel>().text);
			World.Click("HMPER_ConfirmBtn");
			// potion use
			Engine.Click(Cell(2).gameObject);
			World.Click("HMPII_ItemUsingBtn");
			Console.WriteLine("use " + Wait(() => Mng.I.MeUserInfo.UserTable.buffcount == 5));
			Engine.RunFrames(2);
			// sell potion
			int coin = Mng.I.MeUserInfo.UserTable.coin;
			Engine.Click(Cell(2).gameObject);
			World.Click("HMPII_SellBtn");
			Engine.RunFrames(2);
			Console.WriteLine("price " + GameObject.Find("PriceLabel")?.GetComponent<UILabel>().text);
			World.Click("HMPIS_ConfirmBtn");
			Console.WriteLine("sold " + Wait(() => Mng.I.MeUserInfo.UserTable.coin != coin) + " " + coin + "->" + Mng.I.MeUserInfo.UserTable.coin);
			Engine.RunFrames(2);
			// unmount acc
			World.Click("HMsgPopup(Clone)".Length > 0 ? "HCommon_Exit3Btn" : "");
			World.Click("HME_QuipIconSlotsBtn");
			World.Click("HMPII_EquipReleaseBtn");
			Console.WriteLine("unmount " + Wait(() => Mng.I.MeUserInfo.UserTable.SlotAcc.num == -1));
			Engine.RunFrames(2);
			Dump();
		}
	}
}
