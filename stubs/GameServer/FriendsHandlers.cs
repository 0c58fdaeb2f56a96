// Stand-in for the game's web backend: friend/*.php (PFriendsRequest; replies as PFriendsResponse parses them).
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace GameServer
{
	public static class FriendsHandlers
	{
		public static void Register(Dictionary<string, Action<Call>> routes)
		{
			routes["friend/friend_add_all.php"] = AddAll;
			routes["friend/friend_info.php"] = Info;
			routes["friend/friend_select.php"] = Select;
			routes["friend/friend_ticket_send.php"] = TicketSend;
			routes["friend/friend_invite_ticket.php"] = InviteTicket;
		}

		// a JSON list: the user number, then the fbids of installed friends -> server/friend for each player
		// found by fbid who was not a friend yet (friendship goes both ways)
		static void AddAll(Call call)
		{
			if (call.Body.ValueKind != JsonValueKind.Array || call.Body.GetArrayLength() == 0)
				return;
			long user;
			long.TryParse(call.Body[0].GetString(), out user);
			Account a = call.Server.Find(user);
			if (a == null)
				return;
			for (int i = 1; i < call.Body.GetArrayLength(); i++)
			{
				Account f = call.Server.FindByFbId(call.Body[i].GetString());
				if (f == null || f == a || a.Friends.Contains(f.User))
					continue;
				a.Friends.Add(f.User);
				f.Friends.Add(a.User);
				call.Add(Nodes.Friend(call.Server, f));
			}
		}

		// deviceid, user -> server/nextrundate {time: seconds to the weekly reset (Server.NextReset)},
		// server/friend for the player and each friend
		static void Info(Call call)
		{
			Account a = call.User;
			if (a == null)
			{
				call.Add("friend", -1);
				return;
			}
			call.Add("nextrundate", 1, ("time", (long)(call.Server.NextReset(call.Now) - call.Now).TotalSeconds));
			call.Add(Nodes.Friend(call.Server, a));
			foreach (long friend in a.Friends)
				call.Add(Nodes.Friend(call.Server, call.Server.Find(friend)));
		}

		// deviceid, user, selectuser -> server/info {fbid, index, the friend's profile, ticketsendtime and matchtime:
		// seconds left before the next ticket or challenge}
		static void Select(Call call)
		{
			Account a = call.User;
			Account f = call.Server.Find(call.Long("selectuser"));
			if (a == null || f == null)
			{
				call.Add("info", -1);
				return;
			}
			List<(string, object)> fields = new List<(string, object)> { ("fbid", f.FbId), ("index", f.User) };
			fields.AddRange(Nodes.Profile(f));
			fields.Add(("ticketsendtime", Account.Cooldown(a.TicketSentAt, f.User, Catalog.TicketSendSeconds, call.Now)));
			fields.Add(("matchtime", Account.Cooldown(a.MatchedAt, f.User, Catalog.MatchSeconds, call.Now)));
			call.Add("info", 1, fields.ToArray());
		}

		// deviceid, user, whoindex -> server/info {fbid, ticketsendtime}; the friend gets a gift of one ticket and a
		// notice; ret -1 while the last ticket's cooldown runs
		static void TicketSend(Call call)
		{
			Account a = call.User;
			Account f = call.Server.Find(call.Long("whoindex"));
			if (a == null || f == null || Account.Cooldown(a.TicketSentAt, f.User, Catalog.TicketSendSeconds, call.Now) > 0)
			{
				call.Add("info", -1);
				return;
			}
			a.TicketSentAt[f.User] = call.Now;
			f.Storage.Add(new Mail { Index = call.Server.NewMailIndex(), User = f.User, Msg = a.Nick + " sent you a ticket", Who = a.User, Character = a.Character, Date = call.Now, Ticket = 1 });
			f.Alrimee.Add(new Mail { User = f.User, Msg = a.Nick + " sent you a ticket", Who = a.User, Character = a.Character, Date = call.Now });
			call.Add("info", 1, ("fbid", f.FbId), ("ticketsendtime", Catalog.TicketSendSeconds));
		}

		// deviceid, user, name (the invited Facebook friend) -> server/info {retmsg}; the inviter gets a ticket
		static void InviteTicket(Call call)
		{
			Account a = call.User;
			if (a == null)
			{
				call.Add("info", -1, ("retmsg", "unknown user"));
				return;
			}
			a.ChargeTickets(call.Now);
			a.Ticket++;
			call.Add("info", 1, ("retmsg", "invited " + call.Get("name")));
		}
	}
}
