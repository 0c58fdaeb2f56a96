/*
 * Turns each shop reply into changes to the local account and then raises exactly one networking
 * message through HEtcMng.I.SendResponseMessage. Every Receive method follows the same path:
 * LoadReply parses the reply, then IsServerOffOrOverlap and any IsRefused checks may end it early
 * with their own message. If not, the method reads its nodes into Mng.I.MeUserInfo.UserTable (or
 * HEtcMng.I.nEnchantType), and SendResult picks the Success or Fail message. Values are written
 * before that message is raised, so a listener already sees the new balances and lists, even when
 * the message is Fail.
 */
using UnityEngine;
using System;
using System.Xml;
using JsonFx.Json;
using GameCommon;

// Every reply is a JSON string holding <server> XML, read as in the sibling responses:
//   server/onoff   ret -6 -> OnServerOff, server/overlap ret -5 -> OnOverlapAccess (nothing else is read);
//   server/info    ret > 0 success; ret -1 / -2 are the refusals named at each method; any other ret is a fail;
//   slot lists     server/slotacc, server/slotskill, server/inven with the fields of user/user_slot_inven_all.php;
//                  a list that the reply carries replaces the account's (SlotAcc, SlotSkillDic, InvenItemDic).
// Any node whose ret is not above 0 raises the method's Fail member instead of its Success member.

public class PShopResponse : MonoBehaviour
{
	#region Characters, skins
	// shop/shop_character_buy.php: server/info {ret (-1 too few gems), gem},
	// server/char {ret, character, skin, name, level, exp, nextexp} -> UserTable.CharacterDic[character],
	// server/charskin {ret, skin, name} -> UserTable.SkinDic[skin] (the new character's own look is owned too)
	public static void ReceiveShopCharacterBuy(string str)
	{
		// A reply that does not deserialize to a string, or that holds malformed XML, throws here,
		// before any message is raised.
		XmlDocument xdoc = LoadReply(str);
		// Maintenance and overlap are checked before the refusal, and || stops at the first match,
		// so only one message goes out and the account is left untouched.
		if (IsServerOffOrOverlap(xdoc) || IsRefused(xdoc, -1, PGameNetworkingMessage.OnCharacterBuyNoCash))
			return;

		// total counts every node read and success counts only those with ret above 0. For
		// example, info and char succeed but charskin has ret 0: total 3, success 2, so Fail is
		// raised even though gem and CharacterDic were already updated.
		int total = 0;
		int success = 0;

		XmlNodeList infolist = xdoc.SelectNodes("server/info");
		foreach (XmlNode node in infolist)
		{
			if (Convert.ToInt64(node["ret"].InnerText) > 0)
			{
				// The gem field is the balance the server reports after the purchase; it replaces
				// the local value rather than being subtracted from it.
				Mng.I.MeUserInfo.UserTable.gem = int.Parse(node["gem"].InnerText);
				success++;
			}
		}
		total += infolist.Count;

		XmlNodeList charlist = xdoc.SelectNodes("server/char");
		foreach (XmlNode node in charlist)
		{
			if (Convert.ToInt64(node["ret"].InnerText) > 0)
			{
				PTypes_Character _CData = new PTypes_Character();

				_CData.character = short.Parse(node["character"].InnerText);
				_CData.skin = short.Parse(node["skin"].InnerText);
				_CData.name = node["name"].InnerText;
				_CData.level = byte.Parse(node["level"].InnerText);
				_CData.exp = int.Parse(node["exp"].InnerText);
				_CData.nextexp = int.Parse(node["nextexp"].InnerText);

				// The indexer adds the character, or overwrites an entry already there, instead of
				// throwing on a duplicate key as Add would.
				Mng.I.MeUserInfo.UserTable.CharacterDic[_CData.character] = _CData;
				success++;
			}
		}
		total += charlist.Count;

		XmlNodeList skinlist = xdoc.SelectNodes("server/charskin");
		foreach (XmlNode node in skinlist)
		{
			if (Convert.ToInt64(node["ret"].InnerText) > 0)
			{
				// A skin entry reuses PTypes_Character with only skin and name filled in; every
				// other field keeps its default.
				PTypes_Character _SData = new PTypes_Character();

				_SData.skin = short.Parse(node["skin"].InnerText);
				_SData.name = node["name"].InnerText;

				Mng.I.MeUserInfo.UserTable.SkinDic[_SData.skin] = _SData;
				success++;
			}
		}
		total += skinlist.Count;

		// A reply with none of these nodes gives total 0 and success 0, which still counts as
		// success.
		SendResult(total == success, PGameNetworkingMessage.OnCharacterBuySuccess, PGameNetworkingMessage.OnCharacterBuyFail);
	}

	// shop/shop_skin_buy.php: server/info {ret (-1 too few gems), gem},
	// server/charskin {ret, skin, name} -> UserTable.SkinDic[skin]
	public static void ReceiveShopSkinBuy(string str)
	{
		XmlDocument xdoc = LoadReply(str);
		if (IsServerOffOrOverlap(xdoc) || IsRefused(xdoc, -1, PGameNetworkingMessage.OnSkinBuyNoCash))
			return;

		int total = 0;
		int success = 0;

		XmlNodeList infolist = xdoc.SelectNodes("server/info");
		foreach (XmlNode node in infolist)
		{
			if (Convert.ToInt64(node["ret"].InnerText) > 0)
			{
				Mng.I.MeUserInfo.UserTable.gem = int.Parse(node["gem"].InnerText);
				success++;
			}
		}
		total += infolist.Count;

		// Only skins are read here; a skin purchase does not touch CharacterDic.
		XmlNodeList skinlist = xdoc.SelectNodes("server/charskin");
		foreach (XmlNode node in skinlist)
		{
			if (Convert.ToInt64(node["ret"].InnerText) > 0)
			{
				PTypes_Character _CData = new PTypes_Character();

				_CData.skin = short.Parse(node["skin"].InnerText);
				_CData.name = node["name"].InnerText;

				Mng.I.MeUserInfo.UserTable.SkinDic[_CData.skin] = _CData;
				success++;
			}
		}
		total += skinlist.Count;

		SendResult(total == success, PGameNetworkingMessage.OnSkinBuySuccess, PGameNetworkingMessage.OnSkinBuyFail);
	}

	// shop/basic_character_change.php: server/info {ret, character} -> UserTable.character
	public static void ReceiveBasicCharacterChange(string str)
	{
		XmlDocument xdoc = LoadReply(str);
		if (IsServerOffOrOverlap(xdoc))
			return;

		int total = 0;
		int success = 0;

		XmlNodeList infolist = xdoc.SelectNodes("server/info");
		foreach (XmlNode node in infolist)
		{
			if (Convert.ToInt64(node["ret"].InnerText) > 0)
			{
				// character is the account's chosen character, set to the number the server sends
				// back.
				Mng.I.MeUserInfo.UserTable.character = short.Parse(node["character"].InnerText);
				success++;
			}
		}
		total += infolist.Count;

		SendResult(total == success, PGameNetworkingMessage.OnBasicCharacterChangeSuccess, PGameNetworkingMessage.OnBasicCharacterChangeFail);
	}

	// shop/basic_skin_change.php: server/info {ret, character} -> UserTable.character,
	// server/char {ret, character, skin} -> UserTable.CharacterDic[character].skin
	public static void ReceiveBasicSkinChange(string str)
	{
		XmlDocument xdoc = LoadReply(str);
		if (IsServerOffOrOverlap(xdoc))
			return;

		int total = 0;
		int success = 0;

		XmlNodeList infolist = xdoc.SelectNodes("server/info");
		foreach (XmlNode node in infolist)
		{
			if (Convert.ToInt64(node["ret"].InnerText) > 0)
			{
				Mng.I.MeUserInfo.UserTable.character = short.Parse(node["character"].InnerText);
				success++;
			}
		}
		total += infolist.Count;

		XmlNodeList charlist = xdoc.SelectNodes("server/char");
		foreach (XmlNode node in charlist)
		{
			if (Convert.ToInt64(node["ret"].InnerText) > 0)
			{
				// The character must already be in CharacterDic; only its skin field is changed,
				// and a missing key throws KeyNotFoundException.
				Mng.I.MeUserInfo.UserTable.CharacterDic[short.Parse(node["character"].InnerText)].skin = short.Parse(node["skin"].InnerText);
				success++;
			}
		}
		total += charlist.Count;

		SendResult(total == success, PGameNetworkingMessage.OnBasicSkinChangeSuccess, PGameNetworkingMessage.OnBasicSkinChangeFail);
	}
	#endregion

	#region Coins, gems, tickets
	// shop/shop_coin_buy.php: server/info {ret (-1 too few gems), coin, gem}
	public static void ReceiveShopCoinBuy(string str)
	{
		XmlDocument xdoc = LoadReply(str);
		if (IsServerOffOrOverlap(xdoc) || IsRefused(xdoc, -1, PGameNetworkingMessage.OnCoinBuyNoCash))
			return;

		int total = 0;
		int success = 0;

		XmlNodeList infolist = xdoc.SelectNodes("server/info");
		foreach (XmlNode node in infolist)
		{
			if (Convert.ToInt64(node["ret"].InnerText) > 0)
			{
				// Coins and gems are both replaced, because buying coins spends gems.
				Mng.I.MeUserInfo.UserTable.coin = int.Parse(node["coin"].InnerText);
				Mng.I.MeUserInfo.UserTable.gem = int.Parse(node["gem"].InnerText);
				success++;
			}
		}
		total += infolist.Count;

		SendResult(total == success, PGameNetworkingMessage.OnCoinBuySuccess, PGameNetworkingMessage.OnCoinBuyFail);
	}

	// shop/shop_gem_buy.php (Android receipt): server/info {ret, gem}
	public static void ReceiveShopGemBuy(string str)
	{
		XmlDocument xdoc = LoadReply(str);
		if (IsServerOffOrOverlap(xdoc))
			return;

		// ReadGem replaces the gem balance and reports whether every info node succeeded; the
		// receipt itself is not read here.
		SendResult(ReadGem(xdoc), PGameNetworkingMessage.OnGemBuySuccess, PGameNetworkingMessage.OnGemBuyFail);
	}

	// shop/shop_gem_buy.php (iOS receipt): server/info {ret, gem}
	public static void ReceiveShopIosGemBuy(string str)
	{
		XmlDocument xdoc = LoadReply(str);
		if (IsServerOffOrOverlap(xdoc))
			return;

		// Same reading as the Android reply, but with its own message pair so iOS listeners can
		// tell the two apart.
		SendResult(ReadGem(xdoc), PGameNetworkingMessage.OnIosGemBuySuccess, PGameNetworkingMessage.OnIosGemBuyFail);
	}

	// shop/shop_ticket_buy.php: server/info {ret (-1 too few gems), gem, ticket, tickettime}
	public static void ReceiveShopTicketBuy(string str)
	{
		XmlDocument xdoc = LoadReply(str);
		if (IsServerOffOrOverlap(xdoc) || IsRefused(xdoc, -1, PGameNetworkingMessage.OnTicketBuyNoCash))
			return;

		int total = 0;
		int success = 0;

		XmlNodeList infolist = xdoc.SelectNodes("server/info");
		foreach (XmlNode node in infolist)
		{
			if (Convert.ToInt64(node["ret"].InnerText) > 0)
			{
				Mng.I.MeUserInfo.UserTable.gem = int.Parse(node["gem"].InnerText);
				Mng.I.MeUserInfo.UserTable.ticket = short.Parse(node["ticket"].InnerText);
				// tickettime is stored exactly as it arrives, as a long; nothing converts it here.
				Mng.I.MeUserInfo.UserTable.tickettime = long.Parse(node["tickettime"].InnerText);
				success++;
			}
		}
		total += infolist.Count;

		SendResult(total == success, PGameNetworkingMessage.OnTicketBuySuccess, PGameNetworkingMessage.OnTicketBuyFail);
	}
	#endregion

	#region Items, skills
	// shop/shop_item_buy.php: server/info {ret (-1 too few coins, -2 inventory full), coin}, slot lists
	public static void ReceiveShopItemBuy(string str)
	{
		XmlDocument xdoc = LoadReply(str);
		// -1 is checked before -2, so a reply that carries both codes raises only the no-cash
		// message.
		if (IsServerOffOrOverlap(xdoc)
			|| IsRefused(xdoc, -1, PGameNetworkingMessage.OnItemBuyNoCash)
			|| IsRefused(xdoc, -2, PGameNetworkingMessage.OnItemBuyInvenFull))
			return;

		// The non-short-circuit & runs ReadSlotLists even when ReadCoin fails, so the slot lists
		// are applied in either case, and Success needs both to be true.
		SendResult(ReadCoin(xdoc) & ReadSlotLists(xdoc), PGameNetworkingMessage.OnItemBuySuccess, PGameNetworkingMessage.OnItemBuyFail);
	}

	// shop/shop_item_set_buy.php: server/info {ret (-1 too few coins, -2 inventory full), coin}, slot lists
	public static void ReceiveShopItemSetBuy(string str)
	{
		XmlDocument xdoc = LoadReply(str);
		if (IsServerOffOrOverlap(xdoc)
			|| IsRefused(xdoc, -1, PGameNetworkingMessage.OnItemSetBuyNoCash)
			|| IsRefused(xdoc, -2, PGameNetworkingMessage.OnItemSetBuyInvenFull))
			return;

		SendResult(ReadCoin(xdoc) & ReadSlotLists(xdoc), PGameNetworkingMessage.OnItemSetBuySuccess, PGameNetworkingMessage.OnItemSetBuyFail);
	}

	// shop/shop_item_sale.php: server/info {ret, coin}, slot lists
	public static void ReceiveShopItemSale(string str)
	{
		XmlDocument xdoc = LoadReply(str);
		if (IsServerOffOrOverlap(xdoc))
			return;

		// Selling has no refusal code; any info node whose ret is not above 0 simply makes
		// ReadCoin false.
		SendResult(ReadCoin(xdoc) & ReadSlotLists(xdoc), PGameNetworkingMessage.OnItemSaleSuccess, PGameNetworkingMessage.OnItemSaleFail);
	}

	// shop/shop_skill_buy.php: server/info {ret (-1 too few coins, -2 inventory full), coin}, slot lists
	public static void ReceiveShopSkillBuy(string str)
	{
		XmlDocument xdoc = LoadReply(str);
		if (IsServerOffOrOverlap(xdoc)
			|| IsRefused(xdoc, -1, PGameNetworkingMessage.OnSkillBuyNoCash)
			|| IsRefused(xdoc, -2, PGameNetworkingMessage.OnSkillBuyInvenFull))
			return;

		SendResult(ReadCoin(xdoc) & ReadSlotLists(xdoc), PGameNetworkingMessage.OnSkillBuySuccess, PGameNetworkingMessage.OnSkillBuyFail);
	}

	// shop/shop_skill_set_buy.php: server/info {ret (-1 too few coins, -2 inventory full), coin}, slot lists
	public static void ReceiveShopSkillSetBuy(string str)
	{
		XmlDocument xdoc = LoadReply(str);
		if (IsServerOffOrOverlap(xdoc)
			|| IsRefused(xdoc, -1, PGameNetworkingMessage.OnSkillSetBuyNoCash)
			|| IsRefused(xdoc, -2, PGameNetworkingMessage.OnSkillSetBuyInvenFull))
			return;

		SendResult(ReadCoin(xdoc) & ReadSlotLists(xdoc), PGameNetworkingMessage.OnSkillSetBuySuccess, PGameNetworkingMessage.OnSkillSetBuyFail);
	}

	// shop/shop_skill_mount.php: server/info {ret (-2 skill slots full)}, slot lists
	public static void ReceiveShopSkillMount(string str)
	{
		XmlDocument xdoc = LoadReply(str);
		if (IsServerOffOrOverlap(xdoc) || IsRefused(xdoc, -2, PGameNetworkingMessage.OnSkillMountSlotFull))
			return;

		// ReadRet only checks ret, because a mount changes no balance; the slots come from the
		// slot lists.
		SendResult(ReadRet(xdoc) & ReadSlotLists(xdoc), PGameNetworkingMessage.OnSkillMountSuccess, PGameNetworkingMessage.OnSkillMountFail);
	}

	// shop/shop_skill_unmount.php: server/info {ret (-2 inventory full)}, slot lists
	public static void ReceiveShopSkillUnmount(string str)
	{
		XmlDocument xdoc = LoadReply(str);
		if (IsServerOffOrOverlap(xdoc) || IsRefused(xdoc, -2, PGameNetworkingMessage.OnSkillUnmountInvenFull))
			return;

		SendResult(ReadRet(xdoc) & ReadSlotLists(xdoc), PGameNetworkingMessage.OnSkillUnmountSuccess, PGameNetworkingMessage.OnSkillUnmountFail);
	}

	// shop/shop_item_use.php: server/info {ret}, server/buff {ret, count} -> UserTable.buffcount, slot lists
	public static void ReceiveShopItemUse(string str)
	{
		XmlDocument xdoc = LoadReply(str);
		if (IsServerOffOrOverlap(xdoc))
			return;

		int total = 0;
		int success = 0;

		// The buff count is read first, but because & evaluates every operand at 538, ReadRet and
		// ReadSlotLists run whatever this loop finds.
		XmlNodeList bufflist = xdoc.SelectNodes("server/buff");
		foreach (XmlNode node in bufflist)
		{
			if (Convert.ToInt64(node["ret"].InnerText) > 0)
			{
				Mng.I.MeUserInfo.UserTable.buffcount = int.Parse(node["count"].InnerText);
				success++;
			}
		}
		total += bufflist.Count;

		SendResult((total == success) & ReadRet(xdoc) & ReadSlotLists(xdoc), PGameNetworkingMessage.OnItemUseSuccess, PGameNetworkingMessage.OnItemUseFail);
	}
	#endregion

	#region Accessories
	// shop/shop_acc_mount.php: server/info {ret}, slot lists
	public static void ReceiveShopAccMount(string str)
	{
		XmlDocument xdoc = LoadReply(str);
		if (IsServerOffOrOverlap(xdoc))
			return;

		// Mounting has no refusal code of its own, so a failed mount shows up only as the Fail
		// message.
		SendResult(ReadRet(xdoc) & ReadSlotLists(xdoc), PGameNetworkingMessage.OnAccMountSuccess, PGameNetworkingMessage.OnAccMountFail);
	}

	// shop/shop_acc_unmount.php: server/info {ret (-2 inventory full)}, slot lists
	public static void ReceiveShopAccUnmount(string str)
	{
		XmlDocument xdoc = LoadReply(str);
		if (IsServerOffOrOverlap(xdoc) || IsRefused(xdoc, -2, PGameNetworkingMessage.OnAccUnmountInvenFull))
			return;

		SendResult(ReadRet(xdoc) & ReadSlotLists(xdoc), PGameNetworkingMessage.OnAccUnmountSuccess, PGameNetworkingMessage.OnAccUnmountFail);
	}

	// shop/shop_acc_sale.php: server/info {ret, coin}, slot lists
	public static void ReceiveShopAccSale(string str)
	{
		XmlDocument xdoc = LoadReply(str);
		if (IsServerOffOrOverlap(xdoc))
			return;

		SendResult(ReadCoin(xdoc) & ReadSlotLists(xdoc), PGameNetworkingMessage.OnAccSaleSuccess, PGameNetworkingMessage.OnAccSaleFail);
	}

	// shop/shop_acc_enchant.php: server/info {ret (-1 no enchant stone, -2 already at max enchant),
	// enchanttype (1 attack, 2 defence, 3 stamina, 4 range)} -> HEtcMng.nEnchantType, slot lists
	public static void ReceiveShopAccEnchant(string str)
	{
		// -1 and -2 here are enchant refusals, not cash and inventory ones; each raises its own
		// message before anything is read.
		XmlDocument xdoc = LoadReply(str);
		if (IsServerOffOrOverlap(xdoc)
			|| IsRefused(xdoc, -1, PGameNetworkingMessage.OnAccEnchantStoneEmpty)
			|| IsRefused(xdoc, -2, PGameNetworkingMessage.OnAccEnchantMaxEnchant))
			return;

		int total = 0;
		int success = 0;

		XmlNodeList infolist = xdoc.SelectNodes("server/info");
		foreach (XmlNode node in infolist)
		{
			if (Convert.ToInt64(node["ret"].InnerText) > 0)
			{
				// the raised stat, shown by the enchant success popup
				HEtcMng.I.nEnchantType = short.Parse(node["enchanttype"].InnerText);
				success++;
			}
		}
		total += infolist.Count;

		// This loop takes the place of ReadRet, so that it can also store enchanttype; the slot
		// lists still decide the result together with it.
		SendResult((total == success) & ReadSlotLists(xdoc), PGameNetworkingMessage.OnAccEnchantSuccess, PGameNetworkingMessage.OnAccEnchantFail);
	}
	#endregion

	#region Reading
	static XmlDocument LoadReply(string str)
	{
		// The reply is a JSON string literal, so deserializing it gives back the XML text; the
		// cast fails if it is anything else.
		string astring = (string)JsonReader.Deserialize(str);
		XmlDocument xdoc = new XmlDocument();
		// With no resolver, external entities or DTDs named in the reply are not fetched.
		xdoc.XmlResolver = null;
		// Trim drops whitespace before the XML declaration, which LoadXml would otherwise reject.
		xdoc.LoadXml(astring.Trim());
		return xdoc;
	}

	// server/onoff ret -6 (maintenance), server/overlap ret -5 (logged in elsewhere)
	static bool IsServerOffOrOverlap(XmlDocument xdoc)
	{
		// onoff is checked before overlap, so a reply carrying both raises only OnServerOff.
		foreach (XmlNode node in xdoc.SelectNodes("server/onoff"))
		{
			if (Convert.ToInt64(node["ret"].InnerText) == -6)
			{
				Debug.Log("ret : " + node["ret"].InnerText);
				// A -6 node must also carry retmsg, or this line throws before the message is
				// sent.
				Debug.Log("retmsg : " + node["retmsg"].InnerText);
				// Returning true makes the caller return, so nothing in the reply is applied
				// during maintenance.
				HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnServerOff);
				return true;
			}
		}

		foreach (XmlNode node in xdoc.SelectNodes("server/overlap"))
		{
			if (Convert.ToInt64(node["ret"].InnerText) == -5)
			{
				HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnOverlapAccess);
				return true;
			}
		}
		return false;
	}

	// Raises message when a server/info node carries the refusal code ret.
	static bool IsRefused(XmlDocument xdoc, long ret, PGameNetworkingMessage message)
	{
		// Any single info node with the code is enough. Checking this before the readers makes a
		// refusal raise its own message instead of the generic Fail that ReadRet or ReadCoin would
		// report for it.
		foreach (XmlNode node in xdoc.SelectNodes("server/info"))
		{
			if (Convert.ToInt64(node["ret"].InnerText) == ret)
			{
				HEtcMng.I.SendResponseMessage(message);
				return true;
			}
		}
		return false;
	}

	static void SendResult(bool success, PGameNetworkingMessage successMessage, PGameNetworkingMessage failMessage)
	{
		// Exactly one of the two messages is raised per call.
		if (success)
			HEtcMng.I.SendResponseMessage(successMessage);
		else
			HEtcMng.I.SendResponseMessage(failMessage);
	}

	// server/info {ret}
	static bool ReadRet(XmlDocument xdoc)
	{
		XmlNodeList infolist = xdoc.SelectNodes("server/info");
		int count = 0;
		foreach (XmlNode node in infolist)
		{
			if (Convert.ToInt64(node["ret"].InnerText) > 0)
				count++;
		}
		// With no info nodes, 0 == 0 and the result is true.
		return count == infolist.Count;
	}

	// server/info {ret, coin}
	static bool ReadCoin(XmlDocument xdoc)
	{
		XmlNodeList infolist = xdoc.SelectNodes("server/info");
		int count = 0;
		foreach (XmlNode node in infolist)
		{
			if (Convert.ToInt64(node["ret"].InnerText) > 0)
			{
				// If several info nodes succeed, the last one's coin value is the one that stays.
				Mng.I.MeUserInfo.UserTable.coin = int.Parse(node["coin"].InnerText);
				count++;
			}
		}
		return count == infolist.Count;
	}

	// server/info {ret, gem}
	static bool ReadGem(XmlDocument xdoc)
	{
		XmlNodeList infolist = xdoc.SelectNodes("server/info");
		int count = 0;
		foreach (XmlNode node in infolist)
		{
			if (Convert.ToInt64(node["ret"].InnerText) > 0)
			{
				Mng.I.MeUserInfo.UserTable.gem = int.Parse(node["gem"].InnerText);
				count++;
			}
		}
		return count == infolist.Count;
	}

	// server/slotacc, server/slotskill, server/inven: as PUserResponse.ReceiveSlotInvenAll reads them
	static bool ReadSlotLists(XmlDocument xdoc)
	{
		// Same counting rule as the Receive methods: one node whose ret is not above 0 makes the
		// whole result false, but the other lists are still applied.
		int total = 0;
		int success = 0;

		// accessory slot
		XmlNodeList nodelistslotacc = xdoc.SelectNodes("server/slotacc");
		foreach (XmlNode node in nodelistslotacc)
		{
			if (Convert.ToInt64(node["ret"].InnerText) > 0)
			{
				// the slot replaces the worn accessory, so an empty one (num -1) keeps none of its stats
				PAcc_Data acc = Mng.I.MeUserInfo.UserTable.SlotAcc = new PAcc_Data();
				acc.num = short.Parse(node["num"].InnerText);
				if (acc.num != -1)
				{
					acc.count = byte.Parse(node["count"].InnerText);
					acc.name = node["name"].InnerText;
					acc.coinPrice = int.Parse(node["coinprice"].InnerText);
					// set arrives as a number; Convert.ToBoolean makes any nonzero value true.
					acc.isSet = Convert.ToBoolean(short.Parse(node["set"].InnerText));
					acc.enchant = byte.Parse(node["enchant"].InnerText);
					acc.maxenchant = byte.Parse(node["maxenchant"].InnerText);

					// Base stats come from the store catalog by accessory number, which must be a
					// key of AccData; the reply supplies only the added stats.
					acc.attributes = Mng.I.StoreData.AccData[acc.num].attributes;
					acc.addition_attributes = ReadAttributes(node);

					// below the maximum an enchant stone is named
					if (acc.enchant != acc.maxenchant)
					{
						acc.stonenum = short.Parse(node["stonenum"].InnerText);
						acc.stonename = node["stonename"].InnerText;
					}

					acc.info = node["info"].InnerText;
				}
				success++;
			}
		}
		total += nodelistslotacc.Count;

		// skill slots
		XmlNodeList nodelistslotskill = xdoc.SelectNodes("server/slotskill");
		// The list is cleared only when the reply carries slotskill nodes. A reply without them
		// leaves the skill slots unchanged, and a node with ret not above 0 is simply left out of
		// the rebuilt list.
		if (nodelistslotskill.Count != 0)
			Mng.I.MeUserInfo.UserTable.SlotSkillDic.Clear();

		foreach (XmlNode node in nodelistslotskill)
		{
			if (Convert.ToInt64(node["ret"].InnerText) > 0)
			{
				PItem_Data item = new PItem_Data();
				item.slot = byte.Parse(node["slot"].InnerText);
				item.num = short.Parse(node["num"].InnerText);
				if (item.num != -1)
				{
					item.count = short.Parse(node["count"].InnerText);
					item.isSet = Convert.ToBoolean(short.Parse(node["set"].InnerText));
					item.name = node["name"].InnerText;
					item.coinPrice = int.Parse(node["coinprice"].InnerText);
					item.info = node["info"].InnerText;
				}
				// Since the dictionary was just cleared, Add throws only if the same reply repeats
				// a slot number.
				Mng.I.MeUserInfo.UserTable.SlotSkillDic.Add(item.slot, item);
				success++;
			}
		}
		total += nodelistslotskill.Count;

		// inventory
		XmlNodeList nodelistinven = xdoc.SelectNodes("server/inven");
		// Same rule as the skill slots: the inventory is rebuilt only from a reply that carries
		// inven nodes.
		if (nodelistinven.Count != 0)
			Mng.I.MeUserInfo.UserTable.InvenItemDic.Clear();

		foreach (XmlNode node in nodelistinven)
		{
			if (Convert.ToInt64(node["ret"].InnerText) > 0)
			{
				PItem_Data item = new PItem_Data();
				item.slot = byte.Parse(node["slot"].InnerText);
				item.num = short.Parse(node["num"].InnerText);
				if (item.num != -1)
				{
					// Most inventory fields may be empty text, which leaves the default value; the
					// element itself still has to be present.
					if (!string.IsNullOrEmpty(node["count"].InnerText))
						item.count = short.Parse(node["count"].InnerText);

					item.name = node["name"].InnerText;

					if (!string.IsNullOrEmpty(node["coinprice"].InnerText))
						item.coinPrice = int.Parse(node["coinprice"].InnerText);
					if (!string.IsNullOrEmpty(node["gemprice"].InnerText))
						item.gemPrice = int.Parse(node["gemprice"].InnerText);
					if (!string.IsNullOrEmpty(node["set"].InnerText))
						item.isSet = Convert.ToBoolean(byte.Parse(node["set"].InnerText));
					if (!string.IsNullOrEmpty(node["enchant"].InnerText))
						item.enchant = byte.Parse(node["enchant"].InnerText);
					if (!string.IsNullOrEmpty(node["maxenchant"].InnerText))
						item.maxenchant = byte.Parse(node["maxenchant"].InnerText);

					// A non-empty attack field marks an item that has stats: its base stats are
					// looked up in AccData by its number, and the extra stats are read from the
					// node.
					if (!string.IsNullOrEmpty(node["attack"].InnerText))
					{
						item.attributes = Mng.I.StoreData.AccData[item.num].attributes;
						item.addition_attributes = ReadAttributes(node);
					}
					// Items numbered 5000 to 8999 always have their stone fields read. For
					// example, 5003 reads them and 9000 does not, whatever the enchant level.
					if (item.num >= 5000 && item.num < 9000)
					{
						item.stonenum = short.Parse(node["stonenum"].InnerText);
						item.stonename = node["stonename"].InnerText;
					}

					if (!string.IsNullOrEmpty(node["info"].InnerText))
						item.info = node["info"].InnerText;
				}
				// The slot number is the key, so each inventory slot holds at most one item.
				Mng.I.MeUserInfo.UserTable.InvenItemDic.Add(item.slot, item);
				success++;
			}
		}
		total += nodelistinven.Count;

		// An empty reply gives 0 == 0, so the result is true and all three lists stay as they
		// were.
		return total == success;
	}

	// {attack, defence, stamina, range, speed, jump, hp}
	static PAttributes ReadAttributes(XmlNode node)
	{
		// All seven fields are required; a missing or empty one throws from short.Parse or on the
		// null element.
		PAttributes attributes = new PAttributes();
		attributes.attack = short.Parse(node["attack"].InnerText);
		attributes.defence = short.Parse(node["defence"].InnerText);
		attributes.stamina = short.Parse(node["stamina"].InnerText);
		attributes.range = short.Parse(node["range"].InnerText);
		attributes.speed = short.Parse(node["speed"].InnerText);
		attributes.jump = short.Parse(node["jump"].InnerText);
		attributes.hp = short.Parse(node["hp"].InnerText);
		return attributes;
	}
	#endregion
}
