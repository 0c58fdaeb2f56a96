// Stand-in for the game's web backend: the fixed shop tables it serves (info/*.php) and charges by.
// Numbers follow the client: characters 1000-1400 (ECharNum) with skins base+1..9, enchant stones
// 1000-1999 and potions 2000-4999 (items), accessories 5000-8999, skills 9000 and up (ItemManager).
using System.Collections.Generic;

namespace GameServer
{
	public static class Catalog
	{
		public static readonly string[] StatNames = { "attack", "defence", "stamina", "range", "speed", "jump", "hp" };

		public const int MaxLevel = 10;
		public const int SkillSlots = 3;
		public const int InvenSize = 20;
		public const int MaxTickets = 5;
		// seconds for one ticket to recharge (the client's TicketCtrl.nOneTime)
		public const int TicketSeconds = 600;
		// seconds before a friend can be sent a ticket, or challenged, again
		public const int TicketSendSeconds = 86400;
		public const int MatchSeconds = 3600;

		public static readonly List<CatalogEntry> Characters = new List<CatalogEntry>
		{
			Character(1000, "Narae", 0, "Bow", new short[] { 10, 8, 10, 12, 10, 10, 100 }),
			Character(1100, "Dolf", 0, "Hammer", new short[] { 12, 12, 10, 8, 8, 8, 110 }),
			Character(1200, "Selen", 30, "Twin Staff", new short[] { 11, 9, 10, 11, 11, 10, 100 }),
			Character(1300, "Jenny", 30, "Cannon", new short[] { 13, 8, 9, 12, 9, 9, 95 }),
			Character(1400, "Arucard", 50, "Triple Gun", new short[] { 12, 11, 11, 11, 10, 10, 105 }),
		};

		// every character's own look (gem price 0, no bonus) and one bought skin
		public static readonly List<CatalogEntry> Skins = MakeSkins();

		public static readonly List<CatalogEntry> Accs = new List<CatalogEntry>
		{
			Acc(5000, "Power Ring", 1000, 0, "Attack +2"),
			Acc(5100, "Guard Amulet", 1000, 1, "Defence +2"),
			Acc(5200, "Vital Charm", 1000, 2, "Stamina +2"),
			Acc(5300, "Far Scope", 1500, 3, "Range +2"),
		};

		public static readonly List<CatalogEntry> Items = new List<CatalogEntry>
		{
			new CatalogEntry { Num = 1000, Name = "Enchant Stone", CoinPrice = 200, IsSet = true, Info = "Enchants an accessory by one", Min = 1, Max = 3 },
			new CatalogEntry { Num = 2000, Name = "Power Potion", CoinPrice = 300, IsSet = true, Info = "Boost for 5 battles", Buff = 5 },
		};

		public static readonly List<CatalogEntry> Skills = new List<CatalogEntry>
		{
			Skill(9000, "Power Up", 100),
			Skill(9001, "Scale Up", 100),
			Skill(9002, "Poison Missile", 150),
			Skill(9100, "Ice Missile", 150),
			Skill(9101, "Heal", 150),
			Skill(9102, "Steal", 200),
			Skill(9103, "Shield", 200),
			Skill(9200, "Invisible", 250),
			Skill(9201, "Summon", 300),
		};

		// the adventure's five start boosters, in the order of the client's check boxes (the last is all four)
		public static readonly List<CatalogEntry> AdvSkills = new List<CatalogEntry>
		{
			new CatalogEntry { Num = 1, Name = "Fever Start", CoinPrice = 500, Info = "Starts in fever" },
			new CatalogEntry { Num = 2, Name = "Hourglass", CoinPrice = 500, Info = "More time" },
			new CatalogEntry { Num = 3, Name = "Rainbow Block", CoinPrice = 500, Info = "Starts with a rainbow block" },
			new CatalogEntry { Num = 4, Name = "Long Combo", CoinPrice = 500, Info = "Longer combo time" },
			new CatalogEntry { Num = 5, Name = "All Start", CoinPrice = 1500, Info = "All four boosters" },
		};

		public static readonly List<Pack> CoinPacks = new List<Pack> { new Pack(1000, 10, 0, 0), new Pack(5000, 45, 0, 10), new Pack(10000, 80, 0, 20) };
		public static readonly List<Pack> GemPacks = new List<Pack> { new Pack(10, 0, 0.99f, 0), new Pack(55, 0, 4.99f, 10), new Pack(120, 0, 9.99f, 20) };
		public static readonly List<Pack> TicketPacks = new List<Pack> { new Pack(5, 5, 0, 0), new Pack(10, 9, 0, 10) };

		public static readonly List<Mission> Missions = new List<Mission>
		{
			new Mission { Num = 1, Category = "Daily", Location = "Battle", Condition = "Play 3 battles", MaxCount = 3, GemReward = 1, Keyword = "battle_play" },
			new Mission { Num = 2, Category = "Daily", Location = "Puzzle", Condition = "Play 3 adventures", MaxCount = 3, GemReward = 1, Keyword = "adventure_play" },
			new Mission { Num = 3, Category = "Weekly", Location = "Battle", Condition = "Win 10 battles", MaxCount = 10, GemReward = 5, Keyword = "battle_win" },
			new Mission { Num = 4, Category = "Weekly", Location = "Puzzle", Condition = "Play 10 adventures", MaxCount = 10, GemReward = 5, Keyword = "adventure_play" },
		};

		public static readonly List<AttendanceReward> Attendance = new List<AttendanceReward>
		{
			new AttendanceReward(1, 0, 1, 5000),
			new AttendanceReward(2, 3, 1),
			new AttendanceReward(3, 1, 1000),
			new AttendanceReward(4, 2, 1),
			new AttendanceReward(5, 1, 2000),
			new AttendanceReward(6, 3, 2),
			new AttendanceReward(7, 2, 3),
		};

		// character or skin number -> the character it belongs to (1203 -> 1200)
		public static short Base(short num)
		{
			return (short)(num / 100 * 100);
		}

		public static CatalogEntry Find(List<CatalogEntry> table, int num)
		{
			return table.Find(e => e.Num == num);
		}

		// skills, items and accessories by number
		public static CatalogEntry Goods(int num)
		{
			return Find(Skills, num) ?? Find(Items, num) ?? Find(Accs, num);
		}

		public static bool IsAcc(int num)
		{
			return num >= 5000 && num < 9000;
		}

		// a character's stats at a level: its base stats, +1 attack, defence, stamina and range and +10 hp a level
		public static short[] LevelStats(CatalogEntry character, int level)
		{
			short[] stats = (short[])character.Stats.Clone();
			for (int i = 0; i < 4; i++)
				stats[i] += (short)(level - 1);
			stats[6] += (short)(10 * (level - 1));
			return stats;
		}

		// experience from one level (or rank) to the next
		public static int NextExp(int level)
		{
			return level * 1000;
		}

		static CatalogEntry Character(short num, string name, int gemPrice, string weapon, short[] stats)
		{
			return new CatalogEntry { Num = num, Name = name, GemPrice = gemPrice, Stats = stats, Info = name, WeaponName = weapon, WeaponInfo = weapon, SkinName = name };
		}

		static List<CatalogEntry> MakeSkins()
		{
			List<CatalogEntry> skins = new List<CatalogEntry>();
			for (int i = 0; i < Characters.Count; i++)
			{
				CatalogEntry c = Characters[i];
				skins.Add(new CatalogEntry { Num = c.Num, Name = c.Name, SkinName = c.Name, Info = c.Name });
				CatalogEntry skin = new CatalogEntry { Num = (short)(c.Num + 1), Name = c.Name, SkinName = c.Name + " Special", GemPrice = 20, Info = Catalog.StatNames[i % 4] + " +2" };
				skin.Stats[i % 4] = 2;
				skins.Add(skin);
			}
			return skins;
		}

		static CatalogEntry Acc(short num, string name, int coinPrice, int stat, string info)
		{
			CatalogEntry acc = new CatalogEntry { Num = num, Name = name, CoinPrice = coinPrice, MaxEnchant = 5, StoneNum = 1000, Info = info };
			acc.Stats[stat] = 2;
			return acc;
		}

		static CatalogEntry Skill(short num, string name, int coinPrice)
		{
			return new CatalogEntry { Num = num, Name = name, CoinPrice = coinPrice, IsSet = true, Info = name };
		}
	}
}
