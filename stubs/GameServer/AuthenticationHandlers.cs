// Stand-in for the game's web backend: authentication/*.php and log/log.php (PAuthenticationRequest;
// replies as PAuthenticationResponse parses them).
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Linq;

namespace GameServer
{
	public static class AuthenticationHandlers
	{
		public static void Register(Dictionary<string, Action<Call>> routes)
		{
			routes["authentication/authentication_login.php"] = Login;
			routes["authentication/authentication_logout.php"] = Logout;
			routes["authentication/authentication_register.php"] = Register;
			routes["authentication/user_info_account.php"] = InfoAccount;
			routes["authentication/info_refresh.php"] = InfoRefresh;
			routes["authentication/authentication_member_leave.php"] = MemberLeave;
			routes["authentication/gcm_on_off.php"] = GcmOnOff;
			routes["log/log.php"] = Log;
		}

		// fbid, version, deviceid, gcm -> server/version (ret 0: up to date, 1: older than Server.Version, with the store
		// page), server/info (ret user, gcmonoff), server/lastweek (the player's place on last week's battle board, then
		// the best three's; none when the player was not on it), missions; an unknown fbid gets info ret -1, which sends
		// the client to sign-up
		static void Login(Call call)
		{
			Version client, current;
			bool old = Version.TryParse(call.Get("version"), out client) && Version.TryParse(call.Server.Version, out current) && client < current;
			call.Add("version", old ? 1 : 0, ("store", call.Server.Published.Find(l => l[0] == "store")?[1]));
			Account a = call.Server.FindByFbId(call.Get("fbid"));
			if (a == null)
			{
				call.Add("info", -1);
				return;
			}
			a.DeviceId = call.Get("deviceid");
			a.Gcm = call.Get("gcm");
			call.Add("info", a.User, ("gcmonoff", a.GcmOnOff));
			List<(long User, XElement Row)> board = call.Server.LastWeek;
			int place = board.FindIndex(r => r.User == a.User);
			for (int i = -1; place >= 0 && i < Math.Min(3, board.Count); i++)
				call.Add(new XElement(board[i < 0 ? place : i].Row));
			Nodes.Missions(call, a, null);
		}

		// user -> server/info
		static void Logout(Call call)
		{
			call.Add("info", call.User != null ? 1 : -1);
		}

		// fbid, fbname, fbemail, character, nick, gcm, deviceid (name, email and nick in base64) -> server/info (ret the new
		// user, gcmonoff), missions; ret -1 for an empty or taken nick, 0 for a known fbid or a character not on offer
		static void Register(Call call)
		{
			string nick = Decode(call.Get("nick"));
			short character = (short)call.Int("character");
			if (string.IsNullOrEmpty(nick) || call.Server.FindByNick(nick) != null)
			{
				call.Add("info", -1);
				return;
			}
			CatalogEntry entry = Catalog.Find(Catalog.Characters, character);
			if (call.Server.FindByFbId(call.Get("fbid")) != null || entry == null || entry.GemPrice != 0)
			{
				call.Add("info", 0);
				return;
			}

			Account a = call.Server.NewAccount();
			a.FbId = call.Get("fbid");
			a.Name = Decode(call.Get("fbname")) ?? "";
			a.Email = Decode(call.Get("fbemail")) ?? "";
			a.Nick = nick;
			a.Gcm = call.Get("gcm");
			a.DeviceId = call.Get("deviceid");
			a.AddCharacter(character);
			a.Character = character;

			call.Add("info", a.User, ("gcmonoff", a.GcmOnOff));
			Nodes.Missions(call, a, null);
		}

		// deviceid, user -> server/popup {url, link} and server/banner {url, url2, link} for each published one,
		// server/buff, server/account, server/char and server/charskin for every owned one
		static void InfoAccount(Call call)
		{
			Account a = call.User;
			if (a == null)
			{
				call.Add("account", -1);
				return;
			}
			foreach (string[] l in call.Server.Lines("popup"))
				call.Add("popup", 1, ("url", l[1]), ("link", l[2]));
			foreach (string[] l in call.Server.Lines("banner"))
				call.Add("banner", 1, ("url", l[1]), ("url2", l[2]), ("link", l[3]));
			call.Add("buff", 1, ("count", a.BuffCount));
			call.Add("account", a.User, ("nick", a.Nick), ("rank", a.Rank), ("rankexp", a.RankExp), ("nextexp", Catalog.NextExp(a.Rank)),
				("score", a.Score), ("adventure", a.AdventureScore), ("character", a.Character), ("coin", a.Coin), ("gem", a.Gem),
				("battlewin", a.BattleWin), ("battlelose", a.BattleLose), ("userbattlewin", a.UserBattleWin), ("userbattlelose", a.UserBattleLose),
				("iteminven", a.Inven.Length), ("ticket", a.Ticket), ("tickettime", a.TicketTime(call.Now)), ("ranking", call.Server.BattleRanking(a)));
			Nodes.Characters(call, a);
		}

		// deviceid, user -> server/notice {msg} for each published one, server/att (attendance 1 on the first refresh of a
		// day, which also puts that day's reward in the gift box), server/attendanceinfo (the seven days, only then),
		// missions, server/storage, server/alrimee, server/info
		static void InfoRefresh(Call call)
		{
			Account a = call.User;
			if (a == null)
			{
				call.Add("info", -1);
				return;
			}

			foreach (string[] l in call.Server.Lines("notice"))
				call.Add("notice", 1, ("msg", l[1]));
			a.ChargeTickets(call.Now);
			bool attendance = a.LastAttendance.Date != call.Now.Date;
			if (attendance)
			{
				a.LastAttendance = call.Now;
				a.AttendanceCount = (byte)(a.AttendanceCount % Catalog.Attendance.Count + 1);
				AttendanceReward reward = Catalog.Attendance[a.AttendanceCount - 1];
				Mail gift = call.Server.Gift(a, "Attendance day " + reward.Day);
				if (reward.Kind == 0)
				{
					gift.Items[0] = reward.ItemNum;
					gift.ItemCounts[0] = reward.Count;
				}
				else if (reward.Kind == 1)
					gift.Coins[0] = reward.Count;
				else if (reward.Kind == 2)
					gift.Gems[0] = reward.Count;
				else if (reward.Kind == 3)
					gift.Ticket = reward.Count;
			}
			call.Add("att", 1, ("attendance", attendance), ("attendancecount", a.AttendanceCount));
			if (attendance)
			{
				foreach (AttendanceReward r in Catalog.Attendance)
					call.Add("attendanceinfo", 1, ("day", r.Day), ("enum", r.Kind), ("itemnum", r.ItemNum), ("count", r.Count));
			}

			Nodes.Missions(call, a, null);
			foreach (Mail m in a.Storage)
				call.Add(Nodes.Storage(m));
			foreach (Mail m in a.Alrimee)
				call.Add(Nodes.Alrimee(m));
			call.Add("info", 1, ("ticket", a.Ticket), ("tickettime", a.TicketTime(call.Now)), ("ranking", call.Server.BattleRanking(a)));
		}

		// fbid, user, deviceid -> server/info_G and server/info_A; the account is removed
		static void MemberLeave(Call call)
		{
			Account a = call.User;
			if (a == null)
			{
				call.Add("info_G", -1);
				return;
			}
			call.Server.Accounts.Remove(a.User);
			foreach (Account other in call.Server.Accounts.Values)
				other.Friends.Remove(a.User);
			call.Add("info_G", 1);
			call.Add("info_A", 1);
		}

		// user, deviceid -> server/info (ret user, gcmonoff): turns push notices on or off
		static void GcmOnOff(Call call)
		{
			Account a = call.User;
			if (a == null)
			{
				call.Add("info", -1);
				return;
			}
			a.GcmOnOff = !a.GcmOnOff;
			call.Add("info", a.User, ("gcmonoff", a.GcmOnOff));
		}

		// user, log -> server/info; the text is kept in Server.Logs
		static void Log(Call call)
		{
			call.Server.Logs.Add(call.Get("user") + ": " + call.Get("log"));
			call.Add("info", 1);
		}

		// UTF-8 text from base64, as HEtcMng.EncodingBase64String sends it; null when it is not base64
		static string Decode(string base64)
		{
			try
			{
				return Encoding.UTF8.GetString(Convert.FromBase64String(base64));
			}
			catch (FormatException)
			{
				return null;
			}
		}
	}
}
