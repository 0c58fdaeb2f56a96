// Stand-in for the game's web backend: user/*.php, an account's slots, inventory, missions and tickets
// (PUserRequest; replies as PUserResponse parses them). Every body is deviceid, user.
using System;
using System.Collections.Generic;

namespace GameServer
{
	public static class UserHandlers
	{
		public static void Register(Dictionary<string, Action<Call>> routes)
		{
			routes["user/ticket_time_update.php"] = TicketTimeUpdate;
			routes["user/user_slot_acc.php"] = SlotAcc;
			routes["user/user_slot_skill.php"] = SlotSkill;
			routes["user/user_inven_item.php"] = InvenItem;
			routes["user/user_slot_inven_all.php"] = SlotInvenAll;
			routes["user/user_mission.php"] = Mission;
		}

		// server/info {ticket, tickettime}, after the recharge up to now
		static void TicketTimeUpdate(Call call)
		{
			Account a = call.User;
			if (a == null)
			{
				call.Add("info", -1);
				return;
			}
			long time = a.TicketTime(call.Now);
			call.Add("info", 1, ("ticket", a.Ticket), ("tickettime", time));
		}

		// server/slot: the worn accessory (num -1 for none)
		static void SlotAcc(Call call)
		{
			Account a = call.User;
			if (a == null)
			{
				call.Add("slot", -1);
				return;
			}
			call.Add(Nodes.Acc("slot", a.Acc));
		}

		// server/slot: skill slots 1..3 (num -1 for empty)
		static void SlotSkill(Call call)
		{
			Account a = call.User;
			if (a == null)
			{
				call.Add("slot", -1);
				return;
			}
			for (int i = 0; i < a.SkillSlots.Length; i++)
				call.Add(Nodes.Skill("slot", i + 1, a.SkillSlots[i]));
		}

		// server/inven: every inventory slot
		static void InvenItem(Call call)
		{
			Account a = call.User;
			if (a == null)
			{
				call.Add("inven", -1);
				return;
			}
			Nodes.Inven(call, a);
		}

		// server/slotacc, server/slotskill, server/inven
		static void SlotInvenAll(Call call)
		{
			Account a = call.User;
			if (a == null)
			{
				call.Add("slotacc", -1);
				return;
			}
			Nodes.SlotLists(call, a);
		}

		// server/mission
		static void Mission(Call call)
		{
			Account a = call.User;
			if (a == null)
			{
				call.Add("mission", -1);
				return;
			}
			Nodes.Missions(call, a, null);
		}
	}
}
