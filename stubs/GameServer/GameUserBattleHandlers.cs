// Stand-in for the game's web backend: userbattle/*.php, battles between players in a room
// (PGameUserBattleRequest; replies as PGameUserBattleResponse parses them).
using System;
using System.Collections.Generic;

namespace GameServer
{
	public static class GameUserBattleHandlers
	{
		public static void Register(Dictionary<string, Action<Call>> routes)
		{
			routes["userbattle/user_battle_game_start.php"] = StartOrConnect;
			routes["userbattle/user_battle_game_connect.php"] = StartOrConnect;
			routes["userbattle/user_battle_game_result.php"] = Result;
		}

		// deviceid, user -> server/info {ret}; the client reads nothing but maintenance and double login from these
		static void StartOrConnect(Call call)
		{
			call.Add("info", call.User != null ? 1 : -1);
		}

		// deviceid, user, iswin (1 or 0) -> server/info {userbattlewin, userbattlelose}
		static void Result(Call call)
		{
			Account a = call.User;
			if (a == null)
			{
				call.Add("info", -1);
				return;
			}
			if (call.Int("iswin") == 1)
				a.UserBattleWin++;
			else
				a.UserBattleLose++;
			call.Add("info", 1, ("userbattlewin", a.UserBattleWin), ("userbattlelose", a.UserBattleLose));
		}
	}
}
