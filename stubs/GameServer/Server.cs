// Stand-in for the game's web backend: an HttpListener on 127.0.0.1 that answers the client's POSTs to
// <base>/<dir>/<file>.php the way its P*Response classes parse them: HTTP 200 with a JSON string holding
// <server> XML, one child node per record, each with a "ret" element. Accounts live in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Threading;
using System.Xml.Linq;

namespace GameServer
{
	public class Server
	{
		// accounts by user number; handlers change them under a lock on this dictionary
		public readonly Dictionary<long, Account> Accounts = new Dictionary<long, Account>();
		// texts sent to log/log.php
		public readonly List<string> Logs = new List<string>();
		// while set, every reply is only server/onoff with ret -6 (maintenance)
		public volatile bool Maintenance;
		// the time the ticket recharge, cooldowns, mails and attendance go by
		public Func<DateTime> Clock = () => DateTime.Now;
		// the client version that is current: an older one gets the update reply at login
		public string Version = "1.0";
		// the lines of the published data file (Notices.txt), split at tabs: notice, popup, banner and store lines
		public List<string[]> Published = new List<string[]>();
		// the weekly reset: the battle board starts again every Week, counted from Monday 2024-01-01 00:00;
		// LastWeek holds the server/lastweek rows of the week that ended, by user
		public TimeSpan Week = TimeSpan.FromDays(7);
		public readonly List<(long User, XElement Row)> LastWeek = new List<(long, XElement)>();
		DateTime m_WeekFrom;

		static readonly DateTime s_FirstWeek = new DateTime(2024, 1, 1);
		// a blank 1x1 PNG: the pictures that the published lines name, and players' pictures (/<id>/picture)
		static readonly byte[] s_BlankImage = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==");

		static readonly JsonSerializerOptions s_Json = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

		readonly Dictionary<string, Action<Call>> m_Routes = new Dictionary<string, Action<Call>>();
		long m_NextUser = 1;
		long m_NextMail = 1;
		HttpListener m_Listener;
		Thread m_Thread;

		public Server()
		{
			AuthenticationHandlers.Register(m_Routes);
			InfoHandlers.Register(m_Routes);
			UserHandlers.Register(m_Routes);
			ShopHandlers.Register(m_Routes);
			FriendsHandlers.Register(m_Routes);
			GameBattleHandlers.Register(m_Routes);
			GameUserBattleHandlers.Register(m_Routes);
			AdventureHandlers.Register(m_Routes);
			MailboxHandlers.Register(m_Routes);
		}

		public void Start(int port)
		{
			m_Listener = new HttpListener();
			m_Listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			m_Listener.Start();
			m_Thread = new Thread(Loop) { IsBackground = true, Name = "GameServer" };
			m_Thread.Start();
		}

		public void Stop()
		{
			if (m_Listener == null)
				return;
			m_Listener.Stop();
			m_Listener.Close();
			m_Thread.Join();
			m_Listener = null;
		}

		#region Accounts
		public Account FindByFbId(string fbid)
		{
			foreach (Account a in Accounts.Values)
			{
				if (a.FbId == fbid)
					return a;
			}
			return null;
		}

		public Account FindByNick(string nick)
		{
			foreach (Account a in Accounts.Values)
			{
				if (a.Nick == nick)
					return a;
			}
			return null;
		}

		public Account Find(long user)
		{
			Account a;
			return Accounts.TryGetValue(user, out a) ? a : null;
		}

		public Account NewAccount()
		{
			Account a = new Account { User = m_NextUser++, TicketFrom = Clock() };
			Accounts.Add(a.User, a);
			return a;
		}

		public long NewMailIndex()
		{
			return m_NextMail++;
		}

		// a gift from the game (sender 0) put in a's gift box
		public Mail Gift(Account a, string msg)
		{
			Mail gift = new Mail { Index = NewMailIndex(), User = a.User, Msg = msg, Date = Clock() };
			a.Storage.Add(gift);
			return gift;
		}

		// the published lines of a kind
		public List<string[]> Lines(string kind)
		{
			return Published.FindAll(l => l[0] == kind);
		}

		// when the running week ends
		public DateTime NextReset(DateTime now)
		{
			return s_FirstWeek.AddTicks((now - s_FirstWeek).Ticks / Week.Ticks * Week.Ticks) + Week;
		}

		// at the first call after a weekly reset the battle board is kept as last week's and every score starts again
		void ResetWeek(DateTime now)
		{
			DateTime from = NextReset(now) - Week;
			if (m_WeekFrom != default(DateTime) && from > m_WeekFrom)
			{
				LastWeek.Clear();
				List<Account> board = ByBattleScore();
				for (int i = 0; i < board.Count; i++)
				{
					Account p = board[i];
					LastWeek.Add((p.User, Call.Node("lastweek", 1, ("ranking", i + 1), ("nick", p.Nick), ("score", p.Score), ("character", p.Character), ("rank", p.Rank))));
					p.Score = 0;
				}
			}
			if (from > m_WeekFrom)
				m_WeekFrom = from;
		}

		// 1-based place by battle score (ties by user number)
		public long BattleRanking(Account a)
		{
			return Place(a, x => x.Score);
		}

		// 1-based place by best adventure score
		public long AdventureRanking(Account a)
		{
			return Place(a, x => x.AdventureScore);
		}

		public List<Account> ByBattleScore()
		{
			List<Account> list = new List<Account>(Accounts.Values);
			list.Sort((x, y) => x.Score != y.Score ? y.Score.CompareTo(x.Score) : x.User.CompareTo(y.User));
			return list;
		}

		long Place(Account a, Func<Account, int> score)
		{
			long place = 1;
			foreach (Account x in Accounts.Values)
			{
				if (score(x) > score(a) || (score(x) == score(a) && x.User < a.User))
					place++;
			}
			return place;
		}
		#endregion

		// The reply body for a POST of body to path: a JSON string holding the <server> document.
		// Only the path's last two parts ("<dir>/<file>.php") choose the handler; null when none does.
		public string Answer(string path, string body)
		{
			string[] parts = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
			Action<Call> handler;
			if (parts.Length < 2 || !m_Routes.TryGetValue(parts[parts.Length - 2] + "/" + parts[parts.Length - 1], out handler))
				return null;

			XElement reply;
			if (Maintenance)
			{
				reply = new XElement("server", Call.Node("onoff", -6, ("retmsg", "Server maintenance")));
			}
			else
			{
				using (JsonDocument json = JsonDocument.Parse(string.IsNullOrWhiteSpace(body) ? "{}" : body))
				{
					lock (Accounts)
					{
						Call call = new Call(this, json.RootElement);
						ResetWeek(call.Now);
						// a device whose account has since signed in on another device
						Account user = call.User;
						string device = call.Get("deviceid");
						if (user != null && device != "" && user.DeviceId != "" && device != user.DeviceId)
							call.Add("overlap", -5);
						else
							handler(call);
						reply = call.Reply;
					}
				}
			}
			return JsonSerializer.Serialize(reply.ToString(SaveOptions.DisableFormatting), s_Json);
		}

		void Loop()
		{
			while (true)
			{
				HttpListenerContext context;
				try
				{
					context = m_Listener.GetContext();
				}
				catch (Exception)
				{
					// stopped
					return;
				}

				try
				{
					Handle(context);
				}
				catch (Exception e)
				{
					Console.Error.WriteLine("GameServer: " + context.Request.Url.AbsolutePath + ": " + e);
					try
					{
						context.Response.StatusCode = 500;
						context.Response.Close();
					}
					catch (Exception)
					{
					}
				}
			}
		}

		void Handle(HttpListenerContext context)
		{
			string body;
			using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
				body = reader.ReadToEnd();

			string path = context.Request.Url.AbsolutePath;
			string answer = Answer(path, body);
			HttpListenerResponse response = context.Response;
			bool picture = answer == null && (path.EndsWith("/picture") || Published.Exists(l => Array.Exists(l, f => f.EndsWith(path))));
			if (answer == null && !picture)
			{
				response.StatusCode = 404;
				response.Close();
				return;
			}

			byte[] bytes = picture ? s_BlankImage : Encoding.UTF8.GetBytes(answer);
			response.StatusCode = 200;
			response.ContentType = picture ? "image/png" : "application/json; charset=utf-8";
			response.ContentLength64 = bytes.Length;
			response.OutputStream.Write(bytes, 0, bytes.Length);
			response.Close();
		}
	}
}
