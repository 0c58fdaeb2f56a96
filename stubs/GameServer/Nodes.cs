// Stand-in for the game's web backend: the reply nodes that several endpoints share (slots, inventory,
// characters, missions, mails, another player's profile), with the fields the client's parsers read.
using System.Collections.Generic;
using System.Xml.Linq;

namespace GameServer
{
	public static class Nodes
	{
		// server/mission (login, register, info_refresh, user_mission, battle and adventure results)
		public static void Missions(Call call, Account a, List<short> completed)
		{
			foreach (Mission m in a.Missions)
			{
				call.Add("mission", 1, ("num", m.Num), ("category", m.Category), ("location", m.Location), ("condition", m.Condition),
					("count", m.Count), ("maxcount", m.MaxCount), ("gemreward", m.GemReward), ("keyword", m.Keyword),
					("complete", m.Complete), ("missioncheck", completed != null && completed.Contains(m.Num)));
			}
		}

		// server/char and server/charskin: every owned character and skin (user_info_account, shop character and skin calls)
		public static void Characters(Call call, Account a)
		{
			foreach (OwnedCharacter c in a.Characters.Values)
				call.Add(Character(c));
			foreach (short skin in a.Skins)
				call.Add("charskin", 1, ("skin", skin), ("name", Catalog.Find(Catalog.Skins, skin).SkinName));
		}

		public static XElement Character(OwnedCharacter c)
		{
			return Call.Node("char", 1, ("character", c.Character), ("skin", c.Skin), ("name", c.Entry.Name), ("level", c.Level),
				("exp", c.Exp), ("nextexp", Catalog.NextExp(c.Level)));
		}

		// server/slotacc, server/slotskill (slots 1..3) and server/inven (every inventory slot, empty ones with num -1)
		public static void SlotLists(Call call, Account a)
		{
			call.Add(Acc("slotacc", a.Acc));
			for (int i = 0; i < a.SkillSlots.Length; i++)
				call.Add(Skill("slotskill", i + 1, a.SkillSlots[i]));
			Inven(call, a);
		}

		public static void Inven(Call call, Account a)
		{
			for (int i = 0; i < a.Inven.Length; i++)
				call.Add(Inven(i + 1, a.Inven[i]));
		}

		// the worn accessory (user_slot_acc "slot", user_slot_inven_all "slotacc"); stats are the enchant bonus
		public static XElement Acc(string name, InvenItem acc)
		{
			if (acc == null)
				return Call.Node(name, 1, ("num", -1));
			CatalogEntry e = acc.Entry;
			List<(string, object)> fields = new List<(string, object)>
			{
				("num", acc.Num), ("count", 1), ("name", e.Name), ("coinprice", e.CoinPrice), ("set", e.IsSet),
				("enchant", acc.Enchant), ("maxenchant", e.MaxEnchant),
			};
			AddStats(fields, "", acc.Bonus);
			fields.Add(("stonenum", e.StoneNum));
			fields.Add(("stonename", Catalog.Find(Catalog.Items, e.StoneNum).Name));
			fields.Add(("info", e.Info));
			return Call.Node(name, 1, fields.ToArray());
		}

		public static XElement Skill(string name, int slot, InvenItem skill)
		{
			if (skill == null)
				return Call.Node(name, 1, ("slot", slot), ("num", -1));
			CatalogEntry e = skill.Entry;
			return Call.Node(name, 1, ("slot", slot), ("num", skill.Num), ("count", skill.Count), ("set", e.IsSet), ("name", e.Name),
				("coinprice", e.CoinPrice), ("info", e.Info));
		}

		// an inventory slot; only accessories carry stats (their enchant bonus) and an enchant stone
		public static XElement Inven(int slot, InvenItem item)
		{
			if (item == null)
				return Call.Node("inven", 1, ("slot", slot), ("num", -1));
			CatalogEntry e = item.Entry;
			bool acc = Catalog.IsAcc(item.Num);
			List<(string, object)> fields = new List<(string, object)>
			{
				("slot", slot), ("num", item.Num), ("count", item.Count), ("name", e.Name), ("coinprice", e.CoinPrice),
				("gemprice", e.GemPrice), ("set", e.IsSet), ("enchant", acc ? (object)item.Enchant : null),
				("maxenchant", acc ? (object)e.MaxEnchant : null),
			};
			if (acc)
				AddStats(fields, "", item.Bonus);
			else
				AddStats(fields, "", null);
			fields.Add(("stonenum", acc ? (object)e.StoneNum : null));
			fields.Add(("stonename", acc ? Catalog.Find(Catalog.Items, e.StoneNum).Name : null));
			fields.Add(("info", e.Info));
			return Call.Node("inven", 1, fields.ToArray());
		}

		// server/storage: a gift with its six goods, coin and gem fields
		public static XElement Storage(Mail m)
		{
			List<(string, object)> fields = new List<(string, object)> { ("index", m.Index), ("user", m.User), ("msg", m.Msg), ("who", m.Who), ("date", m.Date) };
			for (int i = 0; i < 6; i++)
				fields.Add(("item" + (i + 1), m.Items[i]));
			for (int i = 0; i < 6; i++)
				fields.Add(("item" + (i + 1) + "cnt", m.ItemCounts[i]));
			for (int i = 0; i < 6; i++)
				fields.Add(("coin" + (i + 1), m.Coins[i]));
			for (int i = 0; i < 6; i++)
				fields.Add(("gem" + (i + 1), m.Gems[i]));
			fields.Add(("ticket", m.Ticket));
			fields.Add(("read", m.Read));
			return Call.Node("storage", 1, fields.ToArray());
		}

		// server/alrimee: a notice line
		public static XElement Alrimee(Mail m)
		{
			return Call.Node("alrimee", 1, ("user", m.User), ("msg", m.Msg), ("who", m.Who), ("character", m.Character), ("date", m.Date), ("read", m.Read));
		}

		// server/friend: a player in the friend list (ret is the player's user number)
		public static XElement Friend(Server server, Account f)
		{
			return Call.Node("friend", f.User, ("id", f.FbId), ("name", f.Name), ("nick", f.Nick), ("rank", f.Rank),
				("character", f.Character), ("level", f.Current.Level), ("score", f.Score), ("ranking", server.BattleRanking(f)),
				("advscore", f.AdventureScore), ("advranking", server.AdventureRanking(f)));
		}

		// another player's character, accessory and the accessory's enchant bonus (friend_select, battle_game_select, mail_alrimee_select)
		public static List<(string, object)> Profile(Account p)
		{
			List<(string, object)> fields = new List<(string, object)>
			{
				("character", p.Character), ("charactername", CharacterName(p.Character)), ("level", p.Current.Level),
				("acc", p.Acc != null ? p.Acc.Num : -1), ("accname", p.Acc != null ? p.Acc.Entry.Name : ""),
				("enchant", p.Acc != null ? p.Acc.Enchant : 0),
			};
			AddStats(fields, "add", p.Acc != null ? p.Acc.Bonus : new short[7]);
			return fields;
		}

		public static string CharacterName(short character)
		{
			CatalogEntry skin = Catalog.Find(Catalog.Skins, character);
			return skin != null ? skin.SkinName : Catalog.Find(Catalog.Characters, Catalog.Base(character)).Name;
		}

		// attack..hp under prefix; null stats give empty elements
		public static void AddStats(List<(string, object)> fields, string prefix, short[] stats)
		{
			for (int i = 0; i < Catalog.StatNames.Length; i++)
				fields.Add((prefix + Catalog.StatNames[i], stats != null ? (object)stats[i] : null));
		}
	}
}
