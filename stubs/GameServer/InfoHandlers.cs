// Stand-in for the game's web backend: info/*.php, the shop catalogs (PInfoRequest; replies as
// PInfoResponse parses them). The bodies are empty; every row has ret 1 and status 1.
using System;
using System.Collections.Generic;

namespace GameServer
{
	public static class InfoHandlers
	{
		public static void Register(Dictionary<string, Action<Call>> routes)
		{
			routes["info/character_skin_info.php"] = CharacterSkin;
			routes["info/character_level_info.php"] = CharacterLevel;
			routes["info/coin_gem_ticket_info.php"] = CoinGemTicket;
			routes["info/item_skill_enchant_info.php"] = ItemSkillEnchant;
			routes["info/acc_info.php"] = Acc;
		}

		// server/char and server/skin
		static void CharacterSkin(Call call)
		{
			foreach (CatalogEntry c in Catalog.Characters)
			{
				List<(string, object)> fields = new List<(string, object)> { ("num", c.Num), ("name", c.Name), ("gemprice", c.GemPrice), ("status", true) };
				Nodes.AddStats(fields, "", c.Stats);
				fields.AddRange(new (string, object)[] { ("info", c.Info), ("weaponname", c.WeaponName), ("weaponinfo", c.WeaponInfo), ("skininfo", c.SkinName) });
				call.Add("char", 1, fields.ToArray());
			}
			foreach (CatalogEntry s in Catalog.Skins)
			{
				List<(string, object)> fields = new List<(string, object)> { ("num", s.Num), ("name", s.Name), ("gemprice", s.GemPrice), ("status", true) };
				Nodes.AddStats(fields, "", s.Stats);
				fields.Add(("skininfo", s.Info));
				fields.Add(("skinname", s.SkinName));
				call.Add("skin", 1, fields.ToArray());
			}
		}

		// server/charlevel: every character at every level
		static void CharacterLevel(Call call)
		{
			foreach (CatalogEntry c in Catalog.Characters)
			{
				for (int level = 1; level <= Catalog.MaxLevel; level++)
				{
					List<(string, object)> fields = new List<(string, object)> { ("num", c.Num), ("name", c.Name), ("level", level) };
					Nodes.AddStats(fields, "", Catalog.LevelStats(c, level));
					call.Add("charlevel", 1, fields.ToArray());
				}
			}
		}

		// server/coin, server/gem, server/ticket: the charge shop's packs
		static void CoinGemTicket(Call call)
		{
			foreach (Pack p in Catalog.CoinPacks)
				call.Add("coin", 1, ("pack", p.Size), ("gemprice", p.GemPrice), ("bonus", p.Bonus), ("status", true));
			foreach (Pack p in Catalog.GemPacks)
				call.Add("gem", 1, ("pack", p.Size), ("cashprice", p.CashPrice), ("bonus", p.Bonus), ("status", true));
			foreach (Pack p in Catalog.TicketPacks)
				call.Add("ticket", 1, ("pack", p.Size), ("gemprice", p.GemPrice), ("bonus", p.Bonus), ("status", true));
		}

		// server/item, server/skill, server/enchant
		static void ItemSkillEnchant(Call call)
		{
			foreach (CatalogEntry e in Catalog.Items)
				call.Add("item", 1, ("num", e.Num), ("name", e.Name), ("coinprice", e.CoinPrice), ("status", true), ("set", e.IsSet), ("info", e.Info));
			foreach (CatalogEntry e in Catalog.Skills)
				call.Add("skill", 1, ("num", e.Num), ("name", e.Name), ("coinprice", e.CoinPrice), ("status", true), ("set", e.IsSet), ("info", e.Info));
			foreach (CatalogEntry e in Catalog.Items)
			{
				if (e.Max > 0)
					call.Add("enchant", 1, ("num", e.Num), ("name", e.Name), ("min", e.Min), ("max", e.Max), ("count", 1));
			}
		}

		// server/acc
		static void Acc(Call call)
		{
			foreach (CatalogEntry e in Catalog.Accs)
			{
				List<(string, object)> fields = new List<(string, object)>
				{
					("num", e.Num), ("name", e.Name), ("coinprice", e.CoinPrice), ("status", true), ("maxenchant", e.MaxEnchant), ("set", e.IsSet),
				};
				Nodes.AddStats(fields, "", e.Stats);
				fields.Add(("info", e.Info));
				call.Add("acc", 1, fields.ToArray());
			}
		}
	}
}
