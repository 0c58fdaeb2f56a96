// Stand-in for the game's web backend: one player's account, kept in memory (Server.Accounts, keyed by User).
using System;
using System.Collections.Generic;

namespace GameServer
{
	public class Account
	{
		public long User;
		public string FbId = "";
		public string Name = "";
		public string Email = "";
		public string Nick = "";
		public string DeviceId = "";
		public string Gcm = "";
		public bool GcmOnOff = true;

		public byte Rank = 1;
		public int RankExp;
		// battle ranking score and best adventure score
		public int Score;
		public int AdventureScore;
		// the character (or skin) in use
		public short Character;

		public int Coin = 3000;
		public int Gem = 30;
		public short Ticket = Catalog.MaxTickets;
		// start of the running ticket recharge
		public DateTime TicketFrom = DateTime.Now;

		public short BattleWin;
		public short BattleLose;
		public short UserBattleWin;
		public short UserBattleLose;
		// battles of potion boost left
		public int BuffCount;

		// owned characters by number, and owned skins (every owned character's own look included)
		public SortedDictionary<short, OwnedCharacter> Characters = new SortedDictionary<short, OwnedCharacter>();
		public SortedSet<short> Skins = new SortedSet<short>();

		// inventory slot n is Inven[n - 1], skill slot n is SkillSlots[n - 1]; null is empty
		public InvenItem[] Inven = new InvenItem[Catalog.InvenSize];
		public InvenItem[] SkillSlots = new InvenItem[Catalog.SkillSlots];
		public InvenItem Acc;

		// gift box and notices
		public List<Mail> Storage = new List<Mail>();
		public List<Mail> Alrimee = new List<Mail>();

		public List<Mission> Missions = new List<Mission>();

		public SortedSet<long> Friends = new SortedSet<long>();
		// when a ticket was last sent to, or a battle last played against, a friend
		public Dictionary<long, DateTime> TicketSentAt = new Dictionary<long, DateTime>();
		public Dictionary<long, DateTime> MatchedAt = new Dictionary<long, DateTime>();

		public DateTime LastAttendance;
		public byte AttendanceCount;

		public Account()
		{
			foreach (Mission m in Catalog.Missions)
				Missions.Add(m.Copy());
		}

		public OwnedCharacter Current { get { return Characters[Catalog.Base(Character)]; } }

		public void AddCharacter(short character)
		{
			Characters[character] = new OwnedCharacter(character);
			Skins.Add(character);
		}

		#region Tickets
		// adds the tickets recharged since TicketFrom, one every Catalog.TicketSeconds up to Catalog.MaxTickets
		public void ChargeTickets(DateTime now)
		{
			while (Ticket < Catalog.MaxTickets && (now - TicketFrom).TotalSeconds >= Catalog.TicketSeconds)
			{
				Ticket++;
				TicketFrom = TicketFrom.AddSeconds(Catalog.TicketSeconds);
			}
			if (Ticket >= Catalog.MaxTickets)
				TicketFrom = now;
		}

		// seconds until the tickets are full again (0 when full), as the client's ticket timer counts
		public long TicketTime(DateTime now)
		{
			ChargeTickets(now);
			if (Ticket >= Catalog.MaxTickets)
				return 0;
			return (Catalog.MaxTickets - Ticket) * Catalog.TicketSeconds - (long)(now - TicketFrom).TotalSeconds;
		}

		public bool UseTicket(DateTime now)
		{
			ChargeTickets(now);
			if (Ticket <= 0)
				return false;
			Ticket--;
			return true;
		}
		#endregion

		#region Inventory
		// slot 1..Catalog.InvenSize, or null when out of range or empty
		public InvenItem At(int slot)
		{
			return slot >= 1 && slot <= Inven.Length ? Inven[slot - 1] : null;
		}

		public int FreeSlots()
		{
			int free = 0;
			foreach (InvenItem item in Inven)
			{
				if (item == null)
					free++;
			}
			return free;
		}

		// skills and items stack on one slot; every accessory takes a slot of its own
		public bool CanAdd(short num, int count)
		{
			if (Catalog.IsAcc(num))
				return FreeSlots() >= count;
			return Array.Exists(Inven, i => i != null && i.Num == num) || FreeSlots() >= 1;
		}

		// CanAdd must hold
		public void Add(InvenItem added)
		{
			if (!Catalog.IsAcc(added.Num))
			{
				InvenItem stack = Array.Find(Inven, i => i != null && i.Num == added.Num);
				if (stack != null)
				{
					stack.Count += added.Count;
					return;
				}
			}
			Inven[Array.IndexOf(Inven, null)] = added;
		}

		public void Add(short num, int count)
		{
			if (Catalog.IsAcc(num))
			{
				for (int i = 0; i < count; i++)
					Add(new InvenItem(num, 1));
			}
			else
			{
				Add(new InvenItem(num, count));
			}
		}

		// takes count from the stack in slot, emptying it at zero
		public void Take(int slot, int count)
		{
			InvenItem item = Inven[slot - 1];
			item.Count -= count;
			if (item.Count <= 0)
				Inven[slot - 1] = null;
		}
		#endregion

		// seconds left of a cooldown that started at at[user], 0 when over or never started
		public static long Cooldown(Dictionary<long, DateTime> at, long user, int seconds, DateTime now)
		{
			DateTime start;
			if (!at.TryGetValue(user, out start))
				return 0;
			return Math.Max(0, seconds - (long)(now - start).TotalSeconds);
		}

		// advances the missions of keyword; puts the gem reward of those it completes in the gift box and returns their numbers
		public List<short> Progress(Server server, string keyword, int amount)
		{
			List<short> completed = new List<short>();
			foreach (Mission m in Missions)
			{
				if (m.Keyword != keyword || m.Complete == 1)
					continue;
				m.Count = Math.Min(m.MaxCount, m.Count + amount);
				if (m.Count >= m.MaxCount)
				{
					m.Complete = 1;
					server.Gift(this, m.Condition).Gems[0] = m.GemReward;
					completed.Add(m.Num);
				}
			}
			return completed;
		}

		// adds rank experience; true when a rank was gained
		public bool AddRankExp(int exp)
		{
			bool rankUp = false;
			RankExp += exp;
			while (Rank < 50 && RankExp >= Catalog.NextExp(Rank))
			{
				RankExp -= Catalog.NextExp(Rank);
				Rank++;
				rankUp = true;
			}
			return rankUp;
		}
	}
}
