// Stand-in for the game's web backend: shop/*.php (PShopRequest; replies for PShopResponse).
//
// Reply format of every shop endpoint (the nodes PShopResponse reads):
//   server/info     {ret, coin, gem, ticket, tickettime, character, buffcount} — the account after the call
//                   (only {ret} when the user is unknown).
//                   ret  1  success
//                   ret -1  not enough coins or gems (buys) / no enchant stone in the inventory (acc enchant)
//                   ret -2  inventory full (buys, skill and acc unmount) / skill slots full (skill mount) /
//                           accessory already at its maximum enchant (acc enchant)
//                   ret  0  any other failure: unknown user, unknown number, not owned, wrong kind, empty slot
//   on success, besides server/info:
//   shop_character_buy, shop_skin_buy, basic_character_change, basic_skin_change:
//                   server/char     {ret 1, character (the owned character, e.g. 1200), skin (the look it wears),
//                                    name, level, exp, nextexp} for every owned character
//                   server/charskin {ret 1, skin, name} for every owned look (each owned character's own number included)
//   shop_coin_buy, shop_gem_buy, shop_ticket_buy: server/info only
//   shop_item_buy, shop_item_set_buy, shop_skill_buy, shop_skill_set_buy, shop_item_sale, shop_acc_sale,
//   shop_skill_mount, shop_skill_unmount, shop_acc_mount, shop_acc_unmount, shop_acc_enchant, shop_item_use:
//                   server/slotacc, server/slotskill (slots 1..3), server/inven (all 20 slots) with exactly the
//                   fields of user/user_slot_inven_all.php (PUserResponse.ReceiveSlotInvenAll)
//   shop_item_use:  also server/buff {ret 1, count} (the battles of potion boost now left)
//   shop_acc_enchant: server/info also has enchanttype (1 attack, 2 defence, 3 stamina, 4 range: the stat raised)
//
// Requests (all with deviceid, user): character/skin buy and change: num (character or skin number);
// coin/ticket buy: pack (pack size); gem buy: pack (+ signature, originalJson or receipt, not checked);
// item/skill (set) buy: num; set buys are ten at the client's set price (unit price x 10 x 0.9);
// item/acc sale and acc enchant: slot, inven (inven > 0: that inventory slot, else the skill slot "slot" or the worn
// accessory); sales give the price the client's sell popup shows (SalePrice); skill mount and acc mount: num
// (inventory slot); skill unmount: num (skill slot); item use: inven (inventory slot of a potion).
using System;
using System.Collections.Generic;

namespace GameServer
{
	public static class ShopHandlers
	{
		public static void Register(Dictionary<string, Action<Call>> routes)
		{
			routes["shop/shop_character_buy.php"] = Shop(CharacterBuy, Nodes.Characters);
			routes["shop/shop_skin_buy.php"] = Shop(SkinBuy, Nodes.Characters);
			routes["shop/basic_character_change.php"] = Shop(LookChange, Nodes.Characters);
			routes["shop/basic_skin_change.php"] = Shop(LookChange, Nodes.Characters);
			routes["shop/shop_coin_buy.php"] = Shop((c, a, x) => PackBuy(c, a, Catalog.CoinPacks, p => a.Coin += p.Amount), null);
			routes["shop/shop_gem_buy.php"] = Shop(GemBuy, null);
			routes["shop/shop_ticket_buy.php"] = Shop((c, a, x) => PackBuy(c, a, Catalog.TicketPacks, p => a.Ticket += (short)p.Amount), null);
			routes["shop/shop_item_buy.php"] = Shop((c, a, x) => Buy(c, a, Catalog.Goods(c.Int("num")), false), Nodes.SlotLists);
			routes["shop/shop_item_set_buy.php"] = Shop((c, a, x) => Buy(c, a, Catalog.Goods(c.Int("num")), true), Nodes.SlotLists);
			routes["shop/shop_skill_buy.php"] = Shop((c, a, x) => Buy(c, a, Catalog.Find(Catalog.Skills, c.Int("num")), false), Nodes.SlotLists);
			routes["shop/shop_skill_set_buy.php"] = Shop((c, a, x) => Buy(c, a, Catalog.Find(Catalog.Skills, c.Int("num")), true), Nodes.SlotLists);
			routes["shop/shop_item_sale.php"] = Shop(ItemSale, Nodes.SlotLists);
			routes["shop/shop_acc_sale.php"] = Shop(AccSale, Nodes.SlotLists);
			routes["shop/shop_item_use.php"] = Shop(ItemUse, Nodes.SlotLists);
			routes["shop/shop_skill_mount.php"] = Shop(SkillMount, Nodes.SlotLists);
			routes["shop/shop_skill_unmount.php"] = Shop(SkillUnmount, Nodes.SlotLists);
			routes["shop/shop_acc_mount.php"] = Shop(AccMount, Nodes.SlotLists);
			routes["shop/shop_acc_unmount.php"] = Shop(AccUnmount, Nodes.SlotLists);
			routes["shop/shop_acc_enchant.php"] = Shop(AccEnchant, Nodes.SlotLists);
		}

		// Runs act (which changes the account and returns ret, adding any extra info fields), then answers
		// server/info and, on success, the lists.
		static Action<Call> Shop(Func<Call, Account, List<(string, object)>, long> act, Action<Call, Account> lists)
		{
			return call =>
			{
				Account a = call.User;
				if (a == null)
				{
					call.Add("info", 0);
					return;
				}
				a.ChargeTickets(call.Now);
				List<(string, object)> extra = new List<(string, object)>();
				long ret = act(call, a, extra);
				List<(string, object)> fields = new List<(string, object)>
				{
					("coin", a.Coin), ("gem", a.Gem), ("ticket", a.Ticket), ("tickettime", a.TicketTime(call.Now)),
					("character", a.Character), ("buffcount", a.BuffCount),
				};
				fields.AddRange(extra);
				call.Add("info", ret, fields.ToArray());
				if (ret > 0 && lists != null)
					lists(call, a);
			};
		}

		#region Characters, skins
		static long CharacterBuy(Call call, Account a, List<(string, object)> extra)
		{
			CatalogEntry entry = Catalog.Find(Catalog.Characters, call.Int("num"));
			if (entry == null || a.Characters.ContainsKey(entry.Num))
				return 0;
			if (a.Gem < entry.GemPrice)
				return -1;
			a.Gem -= entry.GemPrice;
			a.AddCharacter(entry.Num);
			return 1;
		}

		static long SkinBuy(Call call, Account a, List<(string, object)> extra)
		{
			CatalogEntry entry = Catalog.Find(Catalog.Skins, call.Int("num"));
			if (entry == null || a.Skins.Contains(entry.Num) || !a.Characters.ContainsKey(Catalog.Base(entry.Num)))
				return 0;
			if (a.Gem < entry.GemPrice)
				return -1;
			a.Gem -= entry.GemPrice;
			a.Skins.Add(entry.Num);
			return 1;
		}

		// basic_character_change and basic_skin_change: num is an owned look (a character's own number or a bought
		// skin); it becomes the character in use and the look its character wears
		static long LookChange(Call call, Account a, List<(string, object)> extra)
		{
			short num = (short)call.Int("num");
			if (!a.Skins.Contains(num) || !a.Characters.ContainsKey(Catalog.Base(num)))
				return 0;
			a.Character = num;
			a.Characters[Catalog.Base(num)].Skin = num;
			return 1;
		}
		#endregion

		#region Coins, gems, tickets
		// coin and ticket packs cost gems
		static long PackBuy(Call call, Account a, List<Pack> packs, Action<Pack> give)
		{
			Pack pack = packs.Find(p => p.Size == call.Int("pack"));
			if (pack == null)
				return 0;
			if (a.Gem < pack.GemPrice)
				return -1;
			a.Gem -= pack.GemPrice;
			give(pack);
			return 1;
		}

		// gem packs are paid in the store; the receipt is not checked
		static long GemBuy(Call call, Account a, List<(string, object)> extra)
		{
			Pack pack = Catalog.GemPacks.Find(p => p.Size == call.Int("pack"));
			if (pack == null)
				return 0;
			a.Gem += pack.Amount;
			return 1;
		}
		#endregion

		#region Buying, selling, using
		// one unit, or a set of ten at unit price x 10 x 0.9, for coins
		static long Buy(Call call, Account a, CatalogEntry entry, bool set)
		{
			if (entry == null || (set && !entry.IsSet))
				return 0;
			int count = set ? 10 : 1;
			int price = set ? entry.CoinPrice * 9 : entry.CoinPrice;
			if (a.Coin < price)
				return -1;
			if (!a.CanAdd(entry.Num, count))
				return -2;
			a.Coin -= price;
			a.Add(entry.Num, count);
			return 1;
		}

		// a skill or item stack from an inventory slot (inven) or a skill slot (slot), for its sale price
		static long ItemSale(Call call, Account a, List<(string, object)> extra)
		{
			int inven = call.Int("inven");
			int slot = call.Int("slot");
			InvenItem item;
			if (inven > 0)
				item = a.At(inven);
			else
				item = slot >= 1 && slot <= a.SkillSlots.Length ? a.SkillSlots[slot - 1] : null;
			if (item == null || Catalog.IsAcc(item.Num))
				return 0;
			a.Coin += SalePrice(item.Entry.CoinPrice * item.Count);
			if (inven > 0)
				a.Inven[inven - 1] = null;
			else
				a.SkillSlots[slot - 1] = null;
			return 1;
		}

		// an accessory from an inventory slot (inven) or the worn one, for its sale price
		static long AccSale(Call call, Account a, List<(string, object)> extra)
		{
			int inven = call.Int("inven");
			InvenItem acc = inven > 0 ? a.At(inven) : a.Acc;
			if (acc == null || !Catalog.IsAcc(acc.Num))
				return 0;
			a.Coin += SalePrice(acc.Entry.CoinPrice);
			if (inven > 0)
				a.Inven[inven - 1] = null;
			else
				a.Acc = null;
			return 1;
		}

		// 30% of the whole stack's coin price, rounded for totals up to 3 and floored above, as the sell popup shows it
		static int SalePrice(int total)
		{
			return total <= 3 ? (int)Math.Round(total * 0.3) : (int)Math.Floor(total * 0.3);
		}

		// one potion from an inventory slot: adds its battles of boost
		static long ItemUse(Call call, Account a, List<(string, object)> extra)
		{
			int inven = call.Int("inven");
			InvenItem item = a.At(inven);
			if (item == null || Catalog.IsAcc(item.Num) || item.Entry.Buff == 0)
				return 0;
			a.BuffCount += item.Entry.Buff;
			a.Take(inven, 1);
			call.Add("buff", 1, ("count", a.BuffCount));
			return 1;
		}
		#endregion

		#region Mounting
		// a skill stack from an inventory slot to the skill slot holding the same skill, else the first empty one
		static long SkillMount(Call call, Account a, List<(string, object)> extra)
		{
			int inven = call.Int("num");
			InvenItem skill = a.At(inven);
			if (skill == null || Catalog.Find(Catalog.Skills, skill.Num) == null)
				return 0;
			int target = Array.FindIndex(a.SkillSlots, s => s != null && s.Num == skill.Num);
			if (target >= 0)
			{
				a.SkillSlots[target].Count += skill.Count;
			}
			else
			{
				target = Array.IndexOf(a.SkillSlots, null);
				if (target < 0)
					return -2;
				a.SkillSlots[target] = skill;
			}
			a.Inven[inven - 1] = null;
			return 1;
		}

		// a skill slot's stack back to the inventory
		static long SkillUnmount(Call call, Account a, List<(string, object)> extra)
		{
			int slot = call.Int("num");
			InvenItem skill = slot >= 1 && slot <= a.SkillSlots.Length ? a.SkillSlots[slot - 1] : null;
			if (skill == null)
				return 0;
			if (!a.CanAdd(skill.Num, skill.Count))
				return -2;
			a.Add(skill);
			a.SkillSlots[slot - 1] = null;
			return 1;
		}

		// an accessory from an inventory slot onto the character; the one worn before takes its slot
		static long AccMount(Call call, Account a, List<(string, object)> extra)
		{
			int inven = call.Int("num");
			InvenItem acc = a.At(inven);
			if (acc == null || !Catalog.IsAcc(acc.Num))
				return 0;
			a.Inven[inven - 1] = a.Acc;
			a.Acc = acc;
			return 1;
		}

		static long AccUnmount(Call call, Account a, List<(string, object)> extra)
		{
			if (a.Acc == null)
				return 0;
			if (a.FreeSlots() == 0)
				return -2;
			a.Add(a.Acc);
			a.Acc = null;
			return 1;
		}

		// uses one enchant stone of the accessory's kind: enchant +1 and +1 to the accessory's stat
		static long AccEnchant(Call call, Account a, List<(string, object)> extra)
		{
			int inven = call.Int("inven");
			InvenItem acc = inven > 0 ? a.At(inven) : a.Acc;
			if (acc == null || !Catalog.IsAcc(acc.Num))
				return 0;
			CatalogEntry entry = acc.Entry;
			if (acc.Enchant >= entry.MaxEnchant)
				return -2;
			int stone = Array.FindIndex(a.Inven, i => i != null && i.Num == entry.StoneNum);
			if (stone < 0)
				return -1;
			a.Take(stone + 1, 1);
			int stat = Array.FindIndex(entry.Stats, s => s != 0);
			acc.Enchant++;
			acc.Bonus[stat]++;
			extra.Add(("enchanttype", stat + 1));
			return 1;
		}
		#endregion
	}
}
