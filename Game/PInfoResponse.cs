/*
 * Turns the server's shop reference replies into the in-memory tables under Mng.I.StoreData and
 * reports each outcome as one HEtcMng message. Each handler unwraps a JSON string holding XML,
 * then processes each section under server in turn. For a section, it adds the node count to
 * total, clears the target table, and stores each node whose ret is positive, counting it in
 * success. The success message is sent only when every node in every section was stored; otherwise
 * the fail message is sent, but the rows that did parse stay in the tables.
 */
using UnityEngine;
using System.Xml;
using JsonFx.Json;
using GameCommon;

// 정보(결과부분)

public class PInfoResponse : MonoBehaviour 
{
	public PInfoResponse()
	{}

	// 스킨
	
	public static void ReceiveShopCharacterSkin(string str)
	{
		// The reply must be a JSON string literal wrapping the XML text; any other JSON value
		// makes this cast throw, and then no success or fail message is sent.
		string _str = (string)JsonReader.Deserialize(str);
		XmlDocument xmlDoc = new XmlDocument();
		// With no resolver, DTDs and external entities referenced in the reply are not fetched.
		xmlDoc.XmlResolver = null;
		xmlDoc.LoadXml(_str.Trim());
		
		int total = 0;
		int success = 0;
		
		if(xmlDoc != null)
		{
			XmlNodeList charNode = xmlDoc.SelectNodes("server/char");
			
			// total counts every char node, including those whose ret is not positive, which is
			// what lets the final comparison detect rejected rows.
			total += charNode.Count;
			
			// Cleared before the loop, so the table reflects only this reply even if every node is
			// rejected; a parse exception mid-loop leaves it partly filled.
			Mng.I.StoreData.CharacterData.Clear();
			
			foreach(XmlNode xml in charNode)
			{
				// ret must be present and numeric; a ret of 0 or below skips the node without
				// storing it, but the node still counts toward total.
				if(System.Convert.ToInt64(xml["ret"].InnerText) > 0)
				{
					PCharacter_Data charData = new PCharacter_Data();
					charData.num = short.Parse(xml["num"].InnerText);
					charData.name = xml["name"].InnerText;
					charData.gemPrice = short.Parse(xml["gemprice"].InnerText);
					// status is read as a byte and any non-zero value becomes true: "0" gives
					// false, "1" or "2" give true, and text outside 0..255 throws.
					charData.status = System.Convert.ToBoolean(byte.Parse(xml["status"].InnerText));
					charData.attributes.attack = short.Parse(xml["attack"].InnerText);
					charData.attributes.defence = short.Parse(xml["defence"].InnerText);
					charData.attributes.stamina = short.Parse(xml["stamina"].InnerText);
					charData.attributes.range = short.Parse(xml["range"].InnerText);
					charData.attributes.speed = short.Parse(xml["speed"].InnerText);
					charData.attributes.jump = short.Parse(xml["jump"].InnerText);
					charData.attributes.hp = short.Parse(xml["hp"].InnerText);
					charData.info = xml["info"].InnerText;
					charData.weaponname = xml["weaponname"].InnerText;
					charData.weaponinfo = xml["weaponinfo"].InnerText;
					charData.skininfo = xml["skininfo"].InnerText;
					
					// Keyed by num, parsed again from the same element, so the key equals
					// charData.num.
					Mng.I.StoreData.CharacterData.Add(short.Parse(xml["num"].InnerText), charData);
					
					success++;
				}
			}
			XmlNodeList skinNode = xmlDoc.SelectNodes("server/skin");
			
			total += skinNode.Count;
			
			Mng.I.StoreData.SkinData.Clear();
			
			foreach(XmlNode xml in skinNode)
			{
				// Skins use the same ret rule as characters but read skinname instead of the info
				// and weapon fields.
				if(System.Convert.ToInt32(xml["ret"].InnerText) > 0)
				{
					PCharacter_Data skinData = new PCharacter_Data();
					skinData.num = short.Parse(xml["num"].InnerText);
					skinData.name = xml["name"].InnerText;
					skinData.gemPrice = short.Parse(xml["gemprice"].InnerText);
					skinData.status = System.Convert.ToBoolean(byte.Parse(xml["status"].InnerText));
					skinData.attributes.attack = short.Parse(xml["attack"].InnerText);
					skinData.attributes.defence = short.Parse(xml["defence"].InnerText);
					skinData.attributes.stamina = short.Parse(xml["stamina"].InnerText);
					skinData.attributes.range = short.Parse(xml["range"].InnerText);
					skinData.attributes.speed = short.Parse(xml["speed"].InnerText);
					skinData.attributes.jump = short.Parse(xml["jump"].InnerText);
					skinData.attributes.hp = short.Parse(xml["hp"].InnerText);
					skinData.skininfo = xml["skininfo"].InnerText;
					skinData.skinname = xml["skinname"].InnerText;
					
					Mng.I.StoreData.SkinData.Add(short.Parse(xml["num"].InnerText), skinData);
					
					success++;
				}
			}
			
			// Example: three char nodes and two skin nodes, with one skin at ret 0, give total 5
			// and success 4, so the fail message is sent while the four stored rows remain.
			if(total == success)
				HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnShopCharacterSkinSuccess);
			else
				HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnShopCharacterSkinFail);
		}
	}

	public static void ReceiveShopCharacterLevel(string str)
	{
		string _str = (string)JsonReader.Deserialize(str);
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.XmlResolver = null;
		xmlDoc.LoadXml(_str.Trim());
		
		int total = 0;
		int success = 0;
		
		if(xmlDoc != null)
		{
			XmlNodeList node = xmlDoc.SelectNodes("server/charlevel");
			
			total += node.Count;
			
			// Rows are added without a key, one per accepted node, so several levels of the same
			// character each get their own entry.
			Mng.I.StoreData.CharacterLevelData.Clear();
			
			foreach(XmlNode xml in node)
			{
				if(System.Convert.ToInt64(xml["ret"].InnerText) > 0)
				{
					PCharacter_Data chData = new PCharacter_Data();
					chData.num = short.Parse(xml["num"].InnerText);
					chData.name = xml["name"].InnerText;
					// level is parsed as a byte, so text above 255 or below 0 throws.
					chData.level = byte.Parse(xml["level"].InnerText);
					chData.attributes.attack = short.Parse(xml["attack"].InnerText);
					chData.attributes.defence = short.Parse(xml["defence"].InnerText);
					chData.attributes.stamina = short.Parse(xml["stamina"].InnerText);
					chData.attributes.range = short.Parse(xml["range"].InnerText);
					chData.attributes.speed = short.Parse(xml["speed"].InnerText);
					chData.attributes.jump = short.Parse(xml["jump"].InnerText);
					chData.attributes.hp = short.Parse(xml["hp"].InnerText);
					
					Mng.I.StoreData.CharacterLevelData.Add(chData);
					
					success++;
				}
			}
			
			if(total == success)
				HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnShopCharacterLevelSuccess);
			else
				HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnShopCharacterLevelFail);
		}
	}

	public static void ReceiveShopCoinGemTicket(string str)
	{
		string _str = (string)JsonReader.Deserialize(str);
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.XmlResolver = null;
		xmlDoc.LoadXml(_str.Trim());
		
		int total = 0;
		int success = 0;
		
		if(xmlDoc != null)
		{
			XmlNodeList coinNode = xmlDoc.SelectNodes("server/coin");
			
			total += coinNode.Count;
			
			Mng.I.StoreData.CoinData.Clear();
			
			// i becomes the table key and advances only for accepted nodes, so keys stay
			// contiguous: coin nodes with ret 1, 0, 1 are stored under keys 0 and 1.
			int i = 0;
			
			foreach(XmlNode xml in coinNode)
			{
				if(System.Convert.ToInt32(xml["ret"].InnerText) > 0)
				{
					PStore_Data coinData = new PStore_Data();
					coinData.pack = int.Parse(xml["pack"].InnerText);
					coinData.gemPrice = int.Parse(xml["gemprice"].InnerText);
					coinData.bonus = byte.Parse(xml["bonus"].InnerText);
					coinData.status = System.Convert.ToBoolean(byte.Parse(xml["status"].InnerText));
					
					Mng.I.StoreData.CoinData.Add(i, coinData);
					
					i++;
					success++;
				}
			}
			XmlNodeList gemNode = xmlDoc.SelectNodes("server/gem");
			
			total += gemNode.Count;
			
			Mng.I.StoreData.GemData.Clear();
			
			// Reset so that gem keys also start at 0, independent of how many coin packs were
			// stored.
			i = 0;
			
			foreach(XmlNode xml in gemNode)
			{
				if(System.Convert.ToInt32(xml["ret"].InnerText) > 0)
				{
					PStore_Data gemData = new PStore_Data();
					gemData.pack = int.Parse(xml["pack"].InnerText);
					// Gem packs carry a cash price instead of a gem price; float.Parse with no
					// culture argument uses the current culture's decimal separator.
					gemData.cashPrice = float.Parse(xml["cashprice"].InnerText);
					gemData.bonus = byte.Parse(xml["bonus"].InnerText);
					gemData.status = System.Convert.ToBoolean(byte.Parse(xml["status"].InnerText));
					
					Mng.I.StoreData.GemData.Add(i, gemData);
					
					i++;
					success++;
				}
			}
			XmlNodeList ticketNode = xmlDoc.SelectNodes("server/ticket");
			
			total += ticketNode.Count;
			
			Mng.I.StoreData.TicketData.Clear();
			
			// Ticket keys restart at 0 as well.
			i = 0;
			
			foreach(XmlNode xml in ticketNode)
			{
				if(System.Convert.ToInt32(xml["ret"].InnerText) > 0)
				{
					PStore_Data ticketData = new PStore_Data();
					ticketData.pack = int.Parse(xml["pack"].InnerText);
					ticketData.gemPrice = int.Parse(xml["gemprice"].InnerText);
					ticketData.bonus = byte.Parse(xml["bonus"].InnerText);
					ticketData.status = System.Convert.ToBoolean(byte.Parse(xml["status"].InnerText));
					
					Mng.I.StoreData.TicketData.Add(i, ticketData);
					
					i++;
					success++;
				}
			}
			
			// total adds the coin, gem and ticket node counts, so a single rejected pack in any of
			// the three sections sends the fail message.
			if(total == success)
				HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnShopCoinGemTicketSuccess);
			else
				HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnShopCoinGemTicketFail);
		}
	}

	public static void ReceiveShopItemEnchant(string str)
	{
		string _str = (string)JsonReader.Deserialize(str);
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.XmlResolver = null;
		xmlDoc.LoadXml(_str.Trim());
		
		int total = 0;
		int success = 0;
		
		if(xmlDoc != null)
		{
			XmlNodeList itemNode = xmlDoc.SelectNodes("server/item");
			
			total += itemNode.Count;
			
			Mng.I.StoreData.ItemData.Clear();
			
			foreach(XmlNode xml in itemNode)
			{
				if(System.Convert.ToInt32(xml["ret"].InnerText) > 0)
				{
					PItem_Data itemData = new PItem_Data();
					itemData.num = short.Parse(xml["num"].InnerText);
					itemData.name = xml["name"].InnerText;
					itemData.coinPrice = int.Parse(xml["coinprice"].InnerText);
					itemData.status = System.Convert.ToBoolean(byte.Parse(xml["status"].InnerText));
					// The set element goes through the same byte-to-boolean rule as status.
					itemData.isSet = System.Convert.ToBoolean(byte.Parse(xml["set"].InnerText));
					itemData.info = xml["info"].InnerText;
					
					// Items, skills and enchants are each keyed by their own parsed num.
					Mng.I.StoreData.ItemData.Add(itemData.num, itemData);
					
					success++;
				}
			}
			XmlNodeList skillNode = xmlDoc.SelectNodes("server/skill");

			total += skillNode.Count;
			
			Mng.I.StoreData.SkillData.Clear();
			
			foreach(XmlNode xml in skillNode)
			{
				if(System.Convert.ToInt32(xml["ret"].InnerText) > 0)
				{
					PItem_Data skillData = new PItem_Data();
					skillData.num = short.Parse(xml["num"].InnerText);
					skillData.name = xml["name"].InnerText;
					skillData.coinPrice = int.Parse(xml["coinprice"].InnerText);
					skillData.status = System.Convert.ToBoolean(byte.Parse(xml["status"].InnerText));
					skillData.isSet = System.Convert.ToBoolean(byte.Parse(xml["set"].InnerText));
					skillData.info = xml["info"].InnerText;
					
					Mng.I.StoreData.SkillData.Add(skillData.num, skillData);
					
					success++;
				}
			}
			XmlNodeList enchantNode = xmlDoc.SelectNodes("server/enchant");

			total += enchantNode.Count;
			
			Mng.I.StoreData.EnchantData.Clear();
			
			foreach(XmlNode xml in enchantNode)
			{
				if(System.Convert.ToInt32(xml["ret"].InnerText) > 0)
				{
					// Enchant rows store min, max and count as bytes, each limited to 0..255.
					PEnchance_Data enchantData = new PEnchance_Data();
					enchantData.num = short.Parse(xml["num"].InnerText);
					enchantData.name = xml["name"].InnerText;
					enchantData.min = byte.Parse(xml["min"].InnerText);
					enchantData.max = byte.Parse(xml["max"].InnerText);
					enchantData.count = byte.Parse(xml["count"].InnerText);
					
					Mng.I.StoreData.EnchantData.Add(enchantData.num, enchantData);
					
					success++;
				}
			}
			
			// Success needs every item, skill and enchant node to be accepted; a reply with no
			// such nodes at all gives 0 equal to 0 and also sends success.
			if(total == success)
				HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnShopItemEnchantSuccess);
			else
				HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnShopItemEnchantFail);
		}
	}

	public static void ReceiveShopAcc(string str)
	{
		string _str = (string)JsonReader.Deserialize(str);
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.XmlResolver = null;
		xmlDoc.LoadXml(_str.Trim());
		
		int total = 0;
		int success = 0;
		
		if(xmlDoc != null)
		{
			XmlNodeList accNode = xmlDoc.SelectNodes("server/acc");
			
			total += accNode.Count;
			
			Mng.I.StoreData.AccData.Clear();
			
			foreach(XmlNode xml in accNode)
			{
				if(System.Convert.ToInt32(xml["ret"].InnerText) > 0)
				{
					PAcc_Data accData = new PAcc_Data();
					accData.num = short.Parse(xml["num"].InnerText);
					accData.name = xml["name"].InnerText;
					accData.coinPrice = int.Parse(xml["coinprice"].InnerText);
					accData.status = System.Convert.ToBoolean(byte.Parse(xml["status"].InnerText));
					// maxenchant is parsed as a byte, so its value is limited to 0..255.
					accData.maxenchant = byte.Parse(xml["maxenchant"].InnerText);
					accData.isSet = System.Convert.ToBoolean(byte.Parse(xml["set"].InnerText));
					accData.attributes.attack = short.Parse(xml["attack"].InnerText);
					accData.attributes.defence = short.Parse(xml["defence"].InnerText);
					accData.attributes.stamina = short.Parse(xml["stamina"].InnerText);
					accData.attributes.range = short.Parse(xml["range"].InnerText);
					accData.attributes.speed = short.Parse(xml["speed"].InnerText);
					accData.attributes.jump = short.Parse(xml["jump"].InnerText);
					accData.attributes.hp = short.Parse(xml["hp"].InnerText);
					accData.info = xml["info"].InnerText;
					
					Mng.I.StoreData.AccData.Add(accData.num, accData);
					
					success++;
				}
			}
			
			// The same all-or-nothing check runs over the acc nodes alone; with no acc nodes, the
			// table is left empty and success is sent.
			if(total == success)
				HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnShopAccSuccess);
			else
				HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnShopAccFail);
		}
	}
}
