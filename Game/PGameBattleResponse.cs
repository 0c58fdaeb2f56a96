/*
 * Turns the game server's battle replies into client state and outcome messages: ranking lists,
 * the chosen opponent's build, ticket counts after starting a battle, and the rewards, missions
 * and character progress after a battle. Each handler takes a JSON string that wraps an XML body,
 * unwraps it and loads it into an XmlDocument. It first checks the shared "server/onoff" and
 * "server/overlap" nodes and returns early on their error codes. It then writes into the
 * singletons Mng.I.MeUserInfo.UserTable and JGameDataMng.I. Finally it reports success or failure
 * through HEtcMng.I.SendResponseMessage, by comparing how many data nodes arrived with how many
 * carried a positive ret.
 */
using System;

using UnityEngine;

using JsonFx.Json;

using GameCommon;

using System.Xml;

/// <summary>
/// Holds static handlers only; none of them uses MonoBehaviour instance state, so callers invoke
/// them through the class with the raw reply string.
/// </summary>
public class PGameBattleResponse : MonoBehaviour
{
    /// <summary>
    /// Rebuilds the battle ranking table from every "server/data" node. ReceiveBattleSelect later
    /// reads and enriches these entries by their index, so this must run before it.
    /// </summary>
    public static void ReceiveBattleRanking(string str)
    {
		// The reply body is a JSON string literal whose value is the XML text, so deserializing
		// yields that text and the cast to string depends on it.
		string returnbody = (string)JsonReader.Deserialize(str);
		XmlDocument xmldoc = new XmlDocument();
		// With no resolver, LoadXml does not fetch external DTDs or entities the body might
		// reference.
		xmldoc.XmlResolver = null;
		// Whitespace ahead of an XML declaration makes LoadXml throw, hence the Trim; malformed
		// XML also throws here and nothing after runs.
		xmldoc.LoadXml(returnbody.Trim());
		
		int subtotalcount = 0;
		int subsuccesscount = 0;
		
		if(xmldoc != null)
		{
			// A -6 code here ends handling before any state is touched, so a server-off reply
			// leaves the existing ranking as it was.
			XmlNodeList overlap = xmldoc.SelectNodes("server/onoff");
			foreach(XmlNode node in overlap)
			{		
				// node["ret"] is null when the element is missing, and reading InnerText then
				// throws, as does Convert on non-numeric text.
				if(Convert.ToInt64(node["ret"].InnerText) == -6)
				{
					Debug.Log("ret : " + node["ret"].InnerText);
					Debug.Log("retmsg : " + node["retmsg"].InnerText);
					HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnServerOff);
					return;
				}
			}
			// The duplicate-login code -5 is checked only after the server-off check, so a reply
			// carrying both reports OnServerOff.
			XmlNodeList overlap1 = xmldoc.SelectNodes("server/overlap");
			foreach(XmlNode node in overlap1)
			{			
				if(Convert.ToInt64(node["ret"].InnerText) == -5)
				{
					HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnOverlapAccess);
					return;
				}			
			}
			
			// Each data node is one ranking row; zero rows still counts as success because both
			// counters stay 0.
			XmlNodeList nodes = xmldoc.SelectNodes("server/data");
			
			// The clear happens after the early-return checks but before any parsing, so a parse
			// exception midway leaves a partly filled table.
			Mng.I.MeUserInfo.UserTable.BattleRanking.Clear();
			
			foreach(XmlNode node in nodes)
			{
				// Rows with ret of 0 or below are skipped but still counted in nodes.Count, which
				// turns the final result into a failure.
				if (Convert.ToInt64(node["ret"].InnerText) > 0)
				{
					PRanking_Data ranking = new PRanking_Data();
					
					// The parses throw FormatException or OverflowException on bad text; rank and
					// level must fit a byte (0–255) and character a short.
					ranking.index = long.Parse(node["index"].InnerText);
					ranking.ranking = int.Parse(node["ranking"].InnerText);
					ranking.nick = node["nick"].InnerText;
					ranking.score = int.Parse(node["score"].InnerText);
					ranking.character = short.Parse(node["character"].InnerText);
					ranking.rank = byte.Parse(node["rank"].InnerText);
					ranking.level = byte.Parse(node["level"].InnerText);
					ranking.charactername = node["charname"].InnerText;
					ranking.fbid = node["fbid"].InnerText;
					
					// Entries are keyed by the server's index, which ReceiveBattleSelect matches
					// against its ret value.
					Mng.I.MeUserInfo.UserTable.BattleRanking.Add(ranking.index , ranking);
					
					subsuccesscount ++;
				}		
			}
			
			// Example: 5 data nodes with 4 positive ret values gives 5 against 4, so
			// OnBattleGameRankingFail is sent even though 4 rows were stored.
			subtotalcount += nodes.Count;
			
			if (subtotalcount == subsuccesscount)
			{
				HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnBattleGameRankingSuccess);
			}
			else
			{
				HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnBattleGameRankingFail);
			}		
		}
    }
	
	/// <summary>
	/// Fills in the full battle build of the ranking entry the server names, and copies the same
	/// build into UserTable.Ai for the coming match.
	/// </summary>
	public static void ReceiveBattleSelect(string str)
    {
		string returnbody = (string)JsonReader.Deserialize(str);
		XmlDocument xmldoc = new XmlDocument();
		xmldoc.XmlResolver = null;
		xmldoc.LoadXml(returnbody.Trim());
		
		int subtotalcount = 0;
		int subsuccesscount = 0;
		
		if(xmldoc != null)
		{
			XmlNodeList overlap = xmldoc.SelectNodes("server/onoff");
			foreach(XmlNode node in overlap)
			{		
				if(Convert.ToInt64(node["ret"].InnerText) == -6)
				{
					Debug.Log("ret : " + node["ret"].InnerText);
					Debug.Log("retmsg : " + node["retmsg"].InnerText);
					HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnServerOff);
					return;
				}
			}
			XmlNodeList overlap1 = xmldoc.SelectNodes("server/overlap");
			foreach(XmlNode node in overlap1)
			{			
				if(Convert.ToInt64(node["ret"].InnerText) == -5)
				{
					HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnOverlapAccess);
					return;
				}			
			}
			
			// Each info node's ret does double duty: a positive value means success and also names
			// the ranking entry's index.
			XmlNodeList nodes = xmldoc.SelectNodes("server/info");
			
			foreach(XmlNode node in nodes)
			{
				// If no ranking entry matches ret, nothing is written but the node still counts as
				// a success.
				if (Convert.ToInt64(node["ret"].InnerText) > 0)
				{
					foreach(PRanking_Data ranking in Mng.I.MeUserInfo.UserTable.BattleRanking.Values)
					{
						// ret is parsed a second time as a long so that it compares with the
						// stored long index.
						if(ranking.index == long.Parse(node["ret"].InnerText))
						{				
							Mng.I.MeUserInfo.UserTable.BattleRanking[ranking.index].character = short.Parse(node["character"].InnerText);
							Mng.I.MeUserInfo.UserTable.BattleRanking[ranking.index].charactername = node["charactername"].InnerText;
							Mng.I.MeUserInfo.UserTable.BattleRanking[ranking.index].level = byte.Parse(node["level"].InnerText);
							Mng.I.MeUserInfo.UserTable.BattleRanking[ranking.index].acc = short.Parse(node["acc"].InnerText);
							Mng.I.MeUserInfo.UserTable.BattleRanking[ranking.index].accname = node["accname"].InnerText;
							Mng.I.MeUserInfo.UserTable.BattleRanking[ranking.index].enchant = byte.Parse(node["enchant"].InnerText);
							
							// Base stats come from the level table row whose level matches and
							// whose num equals the base character number; with no match the old
							// attribute values stay, and with several matches the last one wins.
							foreach(PCharacter_Data character in Mng.I.StoreData.CharacterLevelData)
							{
								if(character.level == Mng.I.MeUserInfo.UserTable.BattleRanking[ranking.index].level &&
									character.num == HEtcMng.I.CalcBaseCharNum(Mng.I.MeUserInfo.UserTable.BattleRanking[ranking.index].character.ToString()))
								{
									Mng.I.MeUserInfo.UserTable.BattleRanking[ranking.index].attributes.attack = character.attributes.attack;
									Mng.I.MeUserInfo.UserTable.BattleRanking[ranking.index].attributes.defence = character.attributes.defence;
									Mng.I.MeUserInfo.UserTable.BattleRanking[ranking.index].attributes.stamina = character.attributes.stamina;
									Mng.I.MeUserInfo.UserTable.BattleRanking[ranking.index].attributes.range = character.attributes.range;
									Mng.I.MeUserInfo.UserTable.BattleRanking[ranking.index].attributes.speed = character.attributes.speed;
									Mng.I.MeUserInfo.UserTable.BattleRanking[ranking.index].attributes.jump = character.attributes.jump;
									Mng.I.MeUserInfo.UserTable.BattleRanking[ranking.index].attributes.hp = character.attributes.hp;
								}
							}
							
							// Bonus stats start from the server's add values and then gain the
							// skin's bonuses and, when one is equipped, the accessory's.
							Mng.I.MeUserInfo.UserTable.BattleRanking[ranking.index].addition_attributes.attack = short.Parse(node["addattack"].InnerText);
							Mng.I.MeUserInfo.UserTable.BattleRanking[ranking.index].addition_attributes.defence = short.Parse(node["adddefence"].InnerText);
							Mng.I.MeUserInfo.UserTable.BattleRanking[ranking.index].addition_attributes.stamina = short.Parse(node["addstamina"].InnerText);
							Mng.I.MeUserInfo.UserTable.BattleRanking[ranking.index].addition_attributes.range = short.Parse(node["addrange"].InnerText);
							Mng.I.MeUserInfo.UserTable.BattleRanking[ranking.index].addition_attributes.speed = short.Parse(node["addspeed"].InnerText);
							Mng.I.MeUserInfo.UserTable.BattleRanking[ranking.index].addition_attributes.jump = short.Parse(node["addjump"].InnerText);
							Mng.I.MeUserInfo.UserTable.BattleRanking[ranking.index].addition_attributes.hp = short.Parse(node["addhp"].InnerText);
							
							// SkinData is indexed by the character value itself. Example:
							// addattack 5, skin attack 3 and accessory attack 2 give
							// addition_attributes.attack 10.
							Mng.I.MeUserInfo.UserTable.BattleRanking[ranking.index].addition_attributes.attack += Mng.I.StoreData.SkinData[Mng.I.MeUserInfo.UserTable.BattleRanking[ranking.index].character].attributes.attack;
							Mng.I.MeUserInfo.UserTable.BattleRanking[ranking.index].addition_attributes.defence += Mng.I.StoreData.SkinData[Mng.I.MeUserInfo.UserTable.BattleRanking[ranking.index].character].attributes.defence;
							Mng.I.MeUserInfo.UserTable.BattleRanking[ranking.index].addition_attributes.stamina += Mng.I.StoreData.SkinData[Mng.I.MeUserInfo.UserTable.BattleRanking[ranking.index].character].attributes.stamina;
							Mng.I.MeUserInfo.UserTable.BattleRanking[ranking.index].addition_attributes.range += Mng.I.StoreData.SkinData[Mng.I.MeUserInfo.UserTable.BattleRanking[ranking.index].character].attributes.range;
							Mng.I.MeUserInfo.UserTable.BattleRanking[ranking.index].addition_attributes.speed += Mng.I.StoreData.SkinData[Mng.I.MeUserInfo.UserTable.BattleRanking[ranking.index].character].attributes.speed;
							Mng.I.MeUserInfo.UserTable.BattleRanking[ranking.index].addition_attributes.jump += Mng.I.StoreData.SkinData[Mng.I.MeUserInfo.UserTable.BattleRanking[ranking.index].character].attributes.jump;
							Mng.I.MeUserInfo.UserTable.BattleRanking[ranking.index].addition_attributes.hp += Mng.I.StoreData.SkinData[Mng.I.MeUserInfo.UserTable.BattleRanking[ranking.index].character].attributes.hp;
							
							// An acc of -1 means no accessory, so AccData is not indexed with it.
							if(Mng.I.MeUserInfo.UserTable.BattleRanking[ranking.index].acc != -1)
							{
								Mng.I.MeUserInfo.UserTable.BattleRanking[ranking.index].addition_attributes.attack += Mng.I.StoreData.AccData[Mng.I.MeUserInfo.UserTable.BattleRanking[ranking.index].acc].attributes.attack;
								Mng.I.MeUserInfo.UserTable.BattleRanking[ranking.index].addition_attributes.defence += Mng.I.StoreData.AccData[Mng.I.MeUserInfo.UserTable.BattleRanking[ranking.index].acc].attributes.defence;
								Mng.I.MeUserInfo.UserTable.BattleRanking[ranking.index].addition_attributes.stamina += Mng.I.StoreData.AccData[Mng.I.MeUserInfo.UserTable.BattleRanking[ranking.index].acc].attributes.stamina;
								Mng.I.MeUserInfo.UserTable.BattleRanking[ranking.index].addition_attributes.range += Mng.I.StoreData.AccData[Mng.I.MeUserInfo.UserTable.BattleRanking[ranking.index].acc].attributes.range;
								Mng.I.MeUserInfo.UserTable.BattleRanking[ranking.index].addition_attributes.speed += Mng.I.StoreData.AccData[Mng.I.MeUserInfo.UserTable.BattleRanking[ranking.index].acc].attributes.speed;
								Mng.I.MeUserInfo.UserTable.BattleRanking[ranking.index].addition_attributes.jump += Mng.I.StoreData.AccData[Mng.I.MeUserInfo.UserTable.BattleRanking[ranking.index].acc].attributes.jump;
								Mng.I.MeUserInfo.UserTable.BattleRanking[ranking.index].addition_attributes.hp += Mng.I.StoreData.AccData[Mng.I.MeUserInfo.UserTable.BattleRanking[ranking.index].acc].attributes.hp;
							}
							
							//Ai 설정
							Mng.I.MeUserInfo.UserTable.Ai.nick = Mng.I.MeUserInfo.UserTable.BattleRanking[ranking.index].nick;
							// Together with the nick copied just above, this rebuilds the same
							// stats on Ai straight from the node rather than copying the ranking
							// entry, so the two sets of values stay separate.
							Mng.I.MeUserInfo.UserTable.Ai.character = short.Parse(node["character"].InnerText);
							Mng.I.MeUserInfo.UserTable.Ai.charactername = node["charactername"].InnerText;
							Mng.I.MeUserInfo.UserTable.Ai.level = byte.Parse(node["level"].InnerText);
							Mng.I.MeUserInfo.UserTable.Ai.acc = short.Parse(node["acc"].InnerText);
							Mng.I.MeUserInfo.UserTable.Ai.accname = node["accname"].InnerText;
							Mng.I.MeUserInfo.UserTable.Ai.enchant = byte.Parse(node["enchant"].InnerText);
							
							// Same level-table lookup as for the ranking entry, now keyed by Ai's
							// own level and character.
							foreach(PCharacter_Data character in Mng.I.StoreData.CharacterLevelData)
							{
								if(character.level == Mng.I.MeUserInfo.UserTable.Ai.level &&
									character.num == HEtcMng.I.CalcBaseCharNum(Mng.I.MeUserInfo.UserTable.Ai.character.ToString()))
								{
									Mng.I.MeUserInfo.UserTable.Ai.attributes.attack = character.attributes.attack;
									Mng.I.MeUserInfo.UserTable.Ai.attributes.defence = character.attributes.defence;
									Mng.I.MeUserInfo.UserTable.Ai.attributes.stamina = character.attributes.stamina;
									Mng.I.MeUserInfo.UserTable.Ai.attributes.range = character.attributes.range;
									Mng.I.MeUserInfo.UserTable.Ai.attributes.speed = character.attributes.speed;
									Mng.I.MeUserInfo.UserTable.Ai.attributes.jump = character.attributes.jump;
									Mng.I.MeUserInfo.UserTable.Ai.attributes.hp = character.attributes.hp;
								}
							}
							
							// Each Ai bonus is set from the node and then has the skin bonus
							// added, field by field, giving the same totals as the ranking entry.
							Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.attack = short.Parse(node["addattack"].InnerText);
							Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.attack += Mng.I.StoreData.SkinData[Mng.I.MeUserInfo.UserTable.Ai.character].attributes.attack;
							Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.defence = short.Parse(node["adddefence"].InnerText);
							Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.defence += Mng.I.StoreData.SkinData[Mng.I.MeUserInfo.UserTable.Ai.character].attributes.defence;
							Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.stamina = short.Parse(node["addstamina"].InnerText);
							Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.stamina += Mng.I.StoreData.SkinData[Mng.I.MeUserInfo.UserTable.Ai.character].attributes.stamina;
							Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.range = short.Parse(node["addrange"].InnerText);
							Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.range += Mng.I.StoreData.SkinData[Mng.I.MeUserInfo.UserTable.Ai.character].attributes.range;
							Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.speed = short.Parse(node["addspeed"].InnerText);
							Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.speed += Mng.I.StoreData.SkinData[Mng.I.MeUserInfo.UserTable.Ai.character].attributes.speed;
							Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.jump = short.Parse(node["addjump"].InnerText);
							Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.jump += Mng.I.StoreData.SkinData[Mng.I.MeUserInfo.UserTable.Ai.character].attributes.jump;
							Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.hp = short.Parse(node["addhp"].InnerText);
							Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.hp += Mng.I.StoreData.SkinData[Mng.I.MeUserInfo.UserTable.Ai.character].attributes.hp;
							
							if(Mng.I.MeUserInfo.UserTable.Ai.acc != -1)
							{
								Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.attack += Mng.I.StoreData.AccData[Mng.I.MeUserInfo.UserTable.Ai.acc].attributes.attack;
								Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.defence += Mng.I.StoreData.AccData[Mng.I.MeUserInfo.UserTable.Ai.acc].attributes.defence;
								Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.stamina += Mng.I.StoreData.AccData[Mng.I.MeUserInfo.UserTable.Ai.acc].attributes.stamina;
								Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.range += Mng.I.StoreData.AccData[Mng.I.MeUserInfo.UserTable.Ai.acc].attributes.range;
								Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.speed += Mng.I.StoreData.AccData[Mng.I.MeUserInfo.UserTable.Ai.acc].attributes.speed;
								Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.jump += Mng.I.StoreData.AccData[Mng.I.MeUserInfo.UserTable.Ai.acc].attributes.jump;
								Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.hp += Mng.I.StoreData.AccData[Mng.I.MeUserInfo.UserTable.Ai.acc].attributes.hp;
							}
							
							// Only rank comes from the ranking entry, because the info node
							// carries no rank.
							Mng.I.MeUserInfo.UserTable.Ai.rank = Mng.I.MeUserInfo.UserTable.BattleRanking[ranking.index].rank;
						}			
					}	
					// Counted once per info node with positive ret, whether or not an entry
					// matched.
					subsuccesscount ++;					
				}
			}
			
			subtotalcount += nodes.Count;
			
			// Example: 1 info node with ret 42 gives 1 against 1, so OnBattleGameSelectSuccess is
			// sent.
			if (subtotalcount == subsuccesscount)
			{
				HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnBattleGameSelectSuccess);
			}
			else
			{
				HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnBattleGameSelectFail);
			}
		}
    }
	
	/// <summary>
	/// Handles the reply to starting a battle; the only state it changes is the ticket count and
	/// ticket timer.
	/// </summary>
	public static void ReceiveBattleStart(string str)
    {
		string returnbody = (string)JsonReader.Deserialize(str);
		XmlDocument xmldoc = new XmlDocument();
		xmldoc.XmlResolver = null;
		xmldoc.LoadXml(returnbody.Trim());
		
		int subtotalcount = 0;
		int subsuccesscount = 0;
		
		if(xmldoc != null)
		{
			XmlNodeList overlap = xmldoc.SelectNodes("server/onoff");
			foreach(XmlNode node in overlap)
			{		
				if(Convert.ToInt64(node["ret"].InnerText) == -6)
				{
					Debug.Log("ret : " + node["ret"].InnerText);
					Debug.Log("retmsg : " + node["retmsg"].InnerText);
					HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnServerOff);
					return;
				}
			}
			XmlNodeList overlap1 = xmldoc.SelectNodes("server/overlap");
			foreach(XmlNode node in overlap1)
			{			
				if(Convert.ToInt64(node["ret"].InnerText) == -5)
				{
					HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnOverlapAccess);
					return;
				}			
			}
			
			// When several info nodes arrive, the last positive one decides the stored ticket
			// values.
			XmlNodeList nodes = xmldoc.SelectNodes("server/info");
			
			foreach(XmlNode node in nodes)
			{
				if (Convert.ToInt64(node["ret"].InnerText) > 0)
				{
					// ticket must fit a short and tickettime a long, or the parse throws and no
					// message is sent.
					Mng.I.MeUserInfo.UserTable.ticket = short.Parse(node["ticket"].InnerText);
					Mng.I.MeUserInfo.UserTable.tickettime = long.Parse(node["tickettime"].InnerText);
						
					subsuccesscount ++;
				}
			}
			
			subtotalcount += nodes.Count;
			
			// With no info nodes both counts are 0, so OnBattleGameStartSuccess is sent without
			// any ticket update.
			if (subtotalcount ==subsuccesscount)
			{
				HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnBattleGameStartSuccess);
			}
			else
			{
				HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnBattleGameStartFail);
			}
		}
    }
	
		/// <summary>
		/// Same parsing and ticket update as ReceiveBattleStart; only the success and failure
		/// messages differ, for battles against friends.
		/// </summary>
		public static void ReceiveBattleFriendStart(string str)
    {
		string returnbody = (string)JsonReader.Deserialize(str);
		XmlDocument xmldoc = new XmlDocument();
		xmldoc.XmlResolver = null;
		xmldoc.LoadXml(returnbody.Trim());
		
		int subtotalcount = 0;
		int subsuccesscount = 0;
		
		if(xmldoc != null)
		{
			XmlNodeList overlap = xmldoc.SelectNodes("server/onoff");
			foreach(XmlNode node in overlap)
			{		
				if(Convert.ToInt64(node["ret"].InnerText) == -6)
				{
					Debug.Log("ret : " + node["ret"].InnerText);
					Debug.Log("retmsg : " + node["retmsg"].InnerText);
					HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnServerOff);
					return;
				}
			}
			XmlNodeList overlap1 = xmldoc.SelectNodes("server/overlap");
			foreach(XmlNode node in overlap1)
			{			
				if(Convert.ToInt64(node["ret"].InnerText) == -5)
				{
					HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnOverlapAccess);
					return;
				}			
			}
			
			XmlNodeList nodes = xmldoc.SelectNodes("server/info");
			
			foreach(XmlNode node in nodes)
			{
				if (Convert.ToInt64(node["ret"].InnerText) > 0)
				{
					Mng.I.MeUserInfo.UserTable.ticket = short.Parse(node["ticket"].InnerText);
					Mng.I.MeUserInfo.UserTable.tickettime = long.Parse(node["tickettime"].InnerText);
						
					subsuccesscount ++;
				}
			}
			
			subtotalcount += nodes.Count;
			
			if (subtotalcount ==subsuccesscount)
			{
				// The friend-specific messages let listeners tell this reply apart from a ranked
				// start.
				HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnBattleGameFriendStartSuccess);
			}
			else
			{
				HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnBattleGameFriendStartFail);
			}
		}
    }
	
	/// <summary>
	/// Applies a finished battle's results: account totals, rewards, mission progress and the
	/// active character's level data, with all three sections feeding one success count.
	/// </summary>
	public static void ReceiveBattleResult(string str)
    {
		// Integer division drops the last two digits to give the base character key. Example:
		// character 305 gives 3, then 300, which is both the CharacterDic key and the level-table
		// num.
		short idx = (short)((short)(Mng.I.MeUserInfo.UserTable.character /100) * 100);
		
		string returnbody = (string)JsonReader.Deserialize(str);
		XmlDocument xmldoc = new XmlDocument();
		xmldoc.XmlResolver = null;
		xmldoc.LoadXml(returnbody.Trim());
		
		int subtotalcount = 0;
		int subsuccesscount = 0;
		
		// -1 marks that no levelup or rankup value was read; only a parsed value of 1 raises the
		// flags below.
		int nLevelUp = -1;
		int nRankUp  = -1;
		
		if(xmldoc != null)
		{	
			XmlNodeList overlap = xmldoc.SelectNodes("server/onoff");
			foreach(XmlNode node in overlap)
			{		
				if(Convert.ToInt64(node["ret"].InnerText) == -6)
				{
					Debug.Log("ret : " + node["ret"].InnerText);
					Debug.Log("retmsg : " + node["retmsg"].InnerText);
					HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnServerOff);
					return;
				}
			}
			XmlNodeList overlap1 = xmldoc.SelectNodes("server/overlap");
			foreach(XmlNode node in overlap1)
			{			
				if(Convert.ToInt64(node["ret"].InnerText) == -5)
				{
					HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnOverlapAccess);
					return;
				}			
			}
			
			// Every positive info node overwrites the account totals, so the last one wins.
			XmlNodeList nodes = xmldoc.SelectNodes("server/info");
			
			foreach(XmlNode node in nodes)
			{
				if (Convert.ToInt32(node["ret"].InnerText) > 0)
				{
					// These replace the stored totals rather than adding to them, so the server's
					// values are authoritative.
					Mng.I.MeUserInfo.UserTable.coin = int.Parse(node["coin"].InnerText);
					Mng.I.MeUserInfo.UserTable.rank = byte.Parse(node["rank"].InnerText);
					Mng.I.MeUserInfo.UserTable.rankExp = int.Parse(node["rankexp"].InnerText);
					Mng.I.MeUserInfo.UserTable.nextexp = int.Parse(node["nextexp"].InnerText);
					Mng.I.MeUserInfo.UserTable.score = int.Parse(node["score"].InnerText);
					Mng.I.MeUserInfo.UserTable.battlewin = short.Parse(node["battlewin"].InnerText);
					Mng.I.MeUserInfo.UserTable.battlelose = short.Parse(node["battlelose"].InnerText);
					Mng.I.MeUserInfo.UserTable.buffcount = int.Parse(node["buffcount"].InnerText);
					Mng.I.MeUserInfo.UserTable.ticket = short.Parse(node["ticket"].InnerText);
					Mng.I.MeUserInfo.UserTable.tickettime = long.Parse(node["tickettime"].InnerText);
					
					// The per-battle rewards go to JGameDataMng for the results screen: totalscore
					// into GetExp, point into GetRankPoint and getcoin into GetCoin.
					JGameDataMng.I.GetExp = int.Parse(node["totalscore"].InnerText);										
					JGameDataMng.I.GetRankPoint = int.Parse(node["point"].InnerText);
					JGameDataMng.I.GetCoin = int.Parse(node["getcoin"].InnerText);
					Debug.Log(JGameDataMng.I.GetCoin);
					
					// The raw flags are kept here and applied only after every section has been
					// parsed.
					nLevelUp = int.Parse(node["levelup"].InnerText);
					nRankUp = int.Parse(node["rankup"].InnerText);
					
					subsuccesscount ++;
				}		
			}
			
			// The counts build up over info, mission and char sections. Example: 1 + 2 + 1 nodes,
			// all positive, give 4 against 4 and success.
			subtotalcount += nodes.Count;
			
			// Each mission node updates the MissionData entry keyed by its num; that entry must
			// already exist, because it is looked up rather than created.
			XmlNodeList nodes1 = xmldoc.SelectNodes("server/mission");
			
			foreach(XmlNode node in nodes1)
			{
				if (Convert.ToInt32(node["ret"].InnerText) > 0)
				{
					
					// num is parsed again for every field, and always to the same key.
					Mng.I.MeUserInfo.UserTable.MissionData[short.Parse(node["num"].InnerText)].num = short.Parse(node["num"].InnerText);
					Mng.I.MeUserInfo.UserTable.MissionData[short.Parse(node["num"].InnerText)].category = node["category"].InnerText;
					Mng.I.MeUserInfo.UserTable.MissionData[short.Parse(node["num"].InnerText)].location = node["location"].InnerText;
					Mng.I.MeUserInfo.UserTable.MissionData[short.Parse(node["num"].InnerText)].condition = node["condition"].InnerText;
					short str2 = short.Parse(node["num"].InnerText);
					Mng.I.MeUserInfo.UserTable.MissionData[str2].count = int.Parse(node["count"].InnerText);
					Mng.I.MeUserInfo.UserTable.MissionData[short.Parse(node["num"].InnerText)].maxcount = int.Parse(node["maxcount"].InnerText);
					Mng.I.MeUserInfo.UserTable.MissionData[short.Parse(node["num"].InnerText)].gemreward = int.Parse(node["gemreward"].InnerText);
					Mng.I.MeUserInfo.UserTable.MissionData[short.Parse(node["num"].InnerText)].keyword = node["keyword"].InnerText;
					Mng.I.MeUserInfo.UserTable.MissionData[short.Parse(node["num"].InnerText)].complete = int.Parse(node["complete"].InnerText);
					
					// A missioncheck of 1 sends OnMissionComplete first and then adds the entry to
					// CompleteMission, so the message goes out before the entry is in the list.
					if (Convert.ToInt32(node["missioncheck"].InnerText) == 1)
					{
						HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnMissionComplete);
						JGameDataMng.I.CompleteMission.Add(Mng.I.MeUserInfo.UserTable.MissionData[short.Parse(node["num"].InnerText)]);
					}			
						
					subsuccesscount ++;
				}
			}
			
			// Mission nodes with a non-positive ret are skipped but counted, which makes the whole
			// result fail.
			subtotalcount += nodes1.Count;

			// Progress in a char node is written to the entry keyed by the base number computed at
			// the top, whatever character value the node carries.
			XmlNodeList nodes2 = xmldoc.SelectNodes("server/char");
			
			foreach(XmlNode node in nodes2)
			{
				if (Convert.ToInt32(node["ret"].InnerText) > 0)
				{
					GameCommon.PTypes_Character character = new GameCommon.PTypes_Character();				
					
					// The base key must already be present in CharacterDic; the node's character
					// and skin values are stored on that entry.
					Mng.I.MeUserInfo.UserTable.CharacterDic[idx].character = short.Parse(node["character"].InnerText);
					Mng.I.MeUserInfo.UserTable.CharacterDic[idx].skin = short.Parse(node["skin"].InnerText);
					Mng.I.MeUserInfo.UserTable.CharacterDic[idx].level = byte.Parse(node["level"].InnerText);
					Mng.I.MeUserInfo.UserTable.CharacterDic[idx].exp = int.Parse(node["exp"].InnerText);
					Mng.I.MeUserInfo.UserTable.CharacterDic[idx].nextexp = int.Parse(node["nextexp"].InnerText);
					// Base stats are refreshed from the level-table row for the new level and base
					// key, so a level-up reported here updates attack through hp; with no match
					// they stay as before.
					foreach (PCharacter_Data data in Mng.I.StoreData.CharacterLevelData)
					{
						if (data.level == Mng.I.MeUserInfo.UserTable.CharacterDic[idx].level && data.num == idx)
						{
						    Mng.I.MeUserInfo.UserTable.CharacterDic[idx].attributes.attack = data.attributes.attack;
						    Mng.I.MeUserInfo.UserTable.CharacterDic[idx].attributes.defence = data.attributes.defence;
						    Mng.I.MeUserInfo.UserTable.CharacterDic[idx].attributes.stamina = data.attributes.stamina;
						    Mng.I.MeUserInfo.UserTable.CharacterDic[idx].attributes.range = data.attributes.range;
						    Mng.I.MeUserInfo.UserTable.CharacterDic[idx].attributes.speed = data.attributes.speed;
						    Mng.I.MeUserInfo.UserTable.CharacterDic[idx].attributes.jump = data.attributes.jump;
						    Mng.I.MeUserInfo.UserTable.CharacterDic[idx].attributes.hp = data.attributes.hp;
						}
					}
					
					subsuccesscount ++;
				}
			}
			
			// From this point the totals cover all three sections read from this reply.
			subtotalcount += nodes2.Count;
			
			// These flags are only ever set to true here, never cleared.
			if(nLevelUp == 1)
				JGameDataMng.I.LevelUp = true;
			
			if(nRankUp == 1)
				JGameDataMng.I.RankUp = true;
			
			// The flags are already set before this message is sent, so listeners on either result
			// message can read them.
			if (subtotalcount == subsuccesscount)
			{
				HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnBattleGameResultSuccess);
			}
			else
			{
				HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnBattleGameResultFail);
			}
		}
    }
}
