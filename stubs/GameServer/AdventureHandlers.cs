// Stand-in for the game's web backend: adventure/*.php, the block puzzle adventure (PAdventureRequest;
// replies as PAdventureResponse parses them).
using System;
using System.Collections.Generic;

namespace GameServer
{
	public static class AdventureHandlers
	{
		// coins or gems in a treasure box brought home, and the treasure box chance (percent) given at the start
		const int BoxCoins = 100;
		const int BoxGems = 1;
		const byte BoxPercent = 10;

		public static void Register(Dictionary<string, Action<Call>> routes)
		{
			routes["adventure/adventure_game_ranking.php"] = Ranking;
			routes["adventure/adventure_game_start.php"] = Start;
			routes["adventure/adventure_game_result.php"] = Result;
		}

		// deviceid, user -> server/info {ticket, tickettime}, server/ranking {nick, advscore, advranking, tickettime:
		// seconds before a ticket can be sent to that friend} for the player and each friend, server/advskill
		// {num, name, coinprice, info} for the five start boosters
		static void Ranking(Call call)
		{
			Account a = call.User;
			if (a == null)
			{
				call.Add("info", -1);
				return;
			}
			call.Add("info", 1, ("ticket", a.Ticket), ("tickettime", a.TicketTime(call.Now)));
			List<Account> players = new List<Account> { a };
			foreach (long friend in a.Friends)
				players.Add(call.Server.Find(friend));
			foreach (Account p in players)
			{
				call.Add("ranking", 1, ("nick", p.Nick), ("advscore", p.AdventureScore), ("advranking", call.Server.AdventureRanking(p)),
					("tickettime", Account.Cooldown(a.TicketSentAt, p.User, Catalog.TicketSendSeconds, call.Now)));
			}
			foreach (CatalogEntry e in Catalog.AdvSkills)
				call.Add("advskill", 1, ("num", e.Num), ("name", e.Name), ("coinprice", e.CoinPrice), ("info", e.Info));
		}

		// deviceid, user, skill1..skill5 ("1" for each booster taken) -> server/info {coin, ticket, tickettime, pcstar};
		// a game costs a ticket and the boosters' coins (ret -1 without a ticket or enough coins)
		static void Start(Call call)
		{
			Account a = call.User;
			if (a == null)
			{
				call.Add("info", -1);
				return;
			}
			int price = 0;
			for (int i = 0; i < Catalog.AdvSkills.Count; i++)
			{
				if (call.Get("skill" + (i + 1)) == "1")
					price += Catalog.AdvSkills[i].CoinPrice;
			}
			if (a.Coin < price || !a.UseTicket(call.Now))
			{
				call.Add("info", -1);
				return;
			}
			a.Coin -= price;
			call.Add("info", 1, ("coin", a.Coin), ("ticket", a.Ticket), ("tickettime", a.TicketTime(call.Now)), ("pcstar", BoxPercent));
		}

		// deviceid, user, itemcount (treasure boxes), totalscore, kill: each box holds a reward (Box), the score is kept when
		// it is the best and is rank experience / 100 -> server/item {enum, itemnum, count} for each box, missions
		// (missioncheck 1 on those just completed), server/info {advscore, advranking}
		static void Result(Call call)
		{
			Account a = call.User;
			if (a == null)
			{
				call.Add("info", -1);
				return;
			}
			int boxes = call.Int("itemcount");
			int totalscore = call.Int("totalscore");
			for (int i = 0; i < boxes; i++)
				Box(call, a);
			a.AdventureScore = Math.Max(a.AdventureScore, totalscore);
			a.AddRankExp(totalscore / 100);
			Nodes.Missions(call, a, a.Progress(call.Server, "adventure_play", 1));
			call.Add("info", 1, ("advscore", a.AdventureScore), ("advranking", call.Server.AdventureRanking(a)));
		}

		// one box's reward, granted to the account, drawn among the kinds that the client shows: a skill or an item
		// (enum 0) or an accessory (3) to the inventory, coins (1) when it has no room for them, or gems (2)
		static void Box(Call call, Account a)
		{
			// 0 a skill, 1 an item, 2 an accessory, 3 gems, 4 coins
			int draw = Random.Shared.Next(5);
			if (draw == 3)
			{
				a.Gem += BoxGems;
				call.Add("item", 1, ("enum", 2), ("itemnum", 0), ("count", BoxGems));
				return;
			}
			if (draw < 3)
			{
				List<CatalogEntry> goods = draw == 0 ? Catalog.Skills : draw == 1 ? Catalog.Items : Catalog.Accs;
				CatalogEntry e = goods[Random.Shared.Next(goods.Count)];
				if (a.CanAdd(e.Num, 1))
				{
					a.Add(e.Num, 1);
					call.Add("item", 1, ("enum", draw == 2 ? 3 : 0), ("itemnum", e.Num), ("count", 1));
					return;
				}
			}
			a.Coin += BoxCoins;
			call.Add("item", 1, ("enum", 1), ("itemnum", 0), ("count", BoxCoins));
		}
	}
}
