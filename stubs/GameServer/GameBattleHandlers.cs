// Stand-in for the game's web backend: battle/*.php, battles against another player's character played by the
// client's AI (PGameBattleRequest; replies as PGameBattleResponse parses them).
using System;
using System.Collections.Generic;

namespace GameServer
{
	public static class GameBattleHandlers
	{
		// ranking points for a won and a lost battle
		const int WinPoint = 10;
		const int LosePoint = 3;

		public static void Register(Dictionary<string, Action<Call>> routes)
		{
			routes["battle/battle_game_ranking.php"] = Ranking;
			routes["battle/battle_game_select.php"] = Select;
			routes["battle/battle_game_start.php"] = call => Start(call, false);
			routes["battle/battle_game_friend_start.php"] = call => Start(call, true);
			routes["battle/battle_game_result.php"] = Result;
		}

		// deviceid, user -> server/data {index, ranking, nick, score, character, rank, level, charname, fbid} for every
		// player, best battle score first
		static void Ranking(Call call)
		{
			if (call.User == null)
			{
				call.Add("data", -1);
				return;
			}
			List<Account> players = call.Server.ByBattleScore();
			for (int i = 0; i < players.Count; i++)
			{
				Account p = players[i];
				call.Add("data", 1, ("index", p.User), ("ranking", i + 1), ("nick", p.Nick), ("score", p.Score), ("character", p.Character),
					("rank", p.Rank), ("level", p.Current.Level), ("charname", Nodes.CharacterName(p.Character)), ("fbid", p.FbId));
			}
		}

		// deviceid, user, selectuser -> server/info {ret: the selected user number, the player's profile}
		static void Select(Call call)
		{
			Account p = call.Server.Find(call.Long("selectuser"));
			if (call.User == null || p == null)
			{
				call.Add("info", -1);
				return;
			}
			call.Add("info", p.User, Nodes.Profile(p).ToArray());
		}

		// deviceid, user, aiuser -> server/info {ticket, tickettime}: a battle costs a ticket (ret -1 without one);
		// a friend battle also starts the challenge cooldown against that friend
		static void Start(Call call, bool friend)
		{
			Account a = call.User;
			if (a == null || !a.UseTicket(call.Now))
			{
				call.Add("info", -1);
				return;
			}
			if (friend)
				a.MatchedAt[call.Long("aiuser")] = call.Now;
			call.Add("info", 1, ("ticket", a.Ticket), ("tickettime", a.TicketTime(call.Now)));
		}

		// deviceid, user, aiuser, totalscore, coin, iswin: the coins are added, totalscore is experience for the rank and
		// the character in use, the win or loss gives ranking points and counts, a potion boost battle is used up
		// -> server/info {coin, rank, rankexp, nextexp, score, battlewin, battlelose, buffcount, ticket, tickettime,
		// totalscore, point, getcoin, levelup, rankup}, missions (missioncheck 1 on those just completed), server/char
		// (the character in use)
		static void Result(Call call)
		{
			Account a = call.User;
			if (a == null)
			{
				call.Add("info", -1);
				return;
			}
			int totalscore = call.Int("totalscore");
			int coin = call.Int("coin");
			bool win = call.Int("iswin") == 1;
			int point = win ? WinPoint : LosePoint;

			a.Coin += coin;
			a.Score += point;
			if (win)
				a.BattleWin++;
			else
				a.BattleLose++;
			if (a.BuffCount > 0)
				a.BuffCount--;
			bool rankUp = a.AddRankExp(totalscore);
			bool levelUp = a.Current.AddExp(totalscore);
			List<short> completed = a.Progress(call.Server, "battle_play", 1);
			if (win)
				completed.AddRange(a.Progress(call.Server, "battle_win", 1));

			call.Add("info", 1, ("coin", a.Coin), ("rank", a.Rank), ("rankexp", a.RankExp), ("nextexp", Catalog.NextExp(a.Rank)), ("score", a.Score),
				("battlewin", a.BattleWin), ("battlelose", a.BattleLose), ("buffcount", a.BuffCount), ("ticket", a.Ticket),
				("tickettime", a.TicketTime(call.Now)), ("totalscore", totalscore), ("point", point), ("getcoin", coin),
				("levelup", levelUp), ("rankup", rankUp));
			Nodes.Missions(call, a, completed);
			call.Add(Nodes.Character(a.Current));
		}
	}
}
