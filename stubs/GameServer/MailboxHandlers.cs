// Stand-in for the game's web backend: mailbox/*.php, the gift box (storage) and notices (alrimee)
// (PMailboxRequest; replies as PMailboxResponse parses them).
using System;
using System.Collections.Generic;

namespace GameServer
{
	public static class MailboxHandlers
	{
		public static void Register(Dictionary<string, Action<Call>> routes)
		{
			routes["mailbox/mail_alrimee_import.php"] = call => Alrimee(call, false);
			routes["mailbox/mail_alrimee_read.php"] = call => Alrimee(call, true);
			routes["mailbox/mail_storage_import.php"] = call => Storage(call, false);
			routes["mailbox/mail_storage_read.php"] = call => Storage(call, true);
			routes["mailbox/mail_receive.php"] = Receive;
			routes["mailbox/mail_alrimee_select.php"] = AlrimeeSelect;
		}

		// deviceid, user -> server/alrimee for each notice; read marks them read after the reply lists them
		static void Alrimee(Call call, bool read)
		{
			Account a = call.User;
			if (a == null)
			{
				call.Add("alrimee", -1);
				return;
			}
			foreach (Mail m in a.Alrimee)
			{
				call.Add(Nodes.Alrimee(m));
				if (read)
					m.Read = true;
			}
		}

		// deviceid, user -> server/storage for each gift; read marks them read after the reply lists them
		static void Storage(Call call, bool read)
		{
			Account a = call.User;
			if (a == null)
			{
				call.Add("storage", -1);
				return;
			}
			foreach (Mail m in a.Storage)
			{
				call.Add(Nodes.Storage(m));
				if (read)
					m.Read = true;
			}
		}

		// deviceid, user, index -> the gift's coins, gems, tickets and goods go to the account and the gift leaves the box
		// -> server/info {coin, gem, ticket, tickettime}, server/inven (every slot); ret -3 when the goods do not fit,
		// -1 for an unknown gift
		static void Receive(Call call)
		{
			Account a = call.User;
			Mail mail = a != null ? a.Storage.Find(m => m.Index == call.Long("index")) : null;
			if (mail == null)
			{
				call.Add("info", -1);
				return;
			}

			// free slots the goods need: one a new stack, one an accessory
			int needed = 0;
			HashSet<short> stacks = new HashSet<short>();
			for (int i = 0; i < mail.Items.Length; i++)
			{
				short num = mail.Items[i];
				if (num == 0)
					continue;
				if (Catalog.IsAcc(num))
					needed += mail.ItemCounts[i];
				else if (!Array.Exists(a.Inven, x => x != null && x.Num == num) && stacks.Add(num))
					needed++;
			}
			if (needed > a.FreeSlots())
			{
				call.Add("info", -3);
				return;
			}

			a.ChargeTickets(call.Now);
			for (int i = 0; i < mail.Items.Length; i++)
			{
				if (mail.Items[i] != 0)
					a.Add(mail.Items[i], mail.ItemCounts[i]);
				a.Coin += mail.Coins[i];
				a.Gem += mail.Gems[i];
			}
			a.Ticket += mail.Ticket;
			a.Storage.Remove(mail);

			call.Add("info", 1, ("coin", a.Coin), ("gem", a.Gem), ("ticket", a.Ticket), ("tickettime", a.TicketTime(call.Now)));
			Nodes.Inven(call, a);
		}

		// selectuser -> server/info {fbid, index, the player's profile, rank, score, ranking, nick}
		static void AlrimeeSelect(Call call)
		{
			Account p = call.Server.Find(call.Long("selectuser"));
			if (p == null)
			{
				call.Add("info", -1);
				return;
			}
			List<(string, object)> fields = new List<(string, object)> { ("fbid", p.FbId), ("index", p.User) };
			fields.AddRange(Nodes.Profile(p));
			fields.AddRange(new (string, object)[] { ("rank", p.Rank), ("score", p.Score), ("ranking", call.Server.BattleRanking(p)), ("nick", p.Nick) });
			call.Add("info", 1, fields.ToArray());
		}
	}
}
