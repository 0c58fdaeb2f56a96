/*
 * Parses the server's replies to the friend requests. Each static method unwraps the reply string
 * into XML text, loads it and reads its server/... nodes. From them it fills the shared user table
 * (FriendList, AdventureRanking, Ai) or Mng.I.nNextRunDateTime, then sends exactly one outcome
 * message through HEtcMng.I.SendResponseMessage. The four methods after ReceiveFriendAddALL first
 * look for an onoff node with ret -6 and an overlap node with ret -5, and on either they return at
 * once with the server-off or overlap message. Otherwise a node counts when its ret is above zero,
 * and a reply succeeds only if every counted node kind had that.
 */
using System;
using GameCommon;
using UnityEngine;
using System.Xml;
using JsonFx.Json;

public class PFriendsResponse : MonoBehaviour
{
	/// <summary>
	/// Adds the friends of the reply to FriendList without clearing it first, and checks no onoff
	/// or overlap node.
	/// </summary>
	public static void ReceiveFriendAddALL(string str)
	{
		// The reply arrives as a JSON string whose value is the XML text, so the deserialized
		// object is cast to string before loading.
		string jsonString = (string)JsonReader.Deserialize(str);
		XmlDocument xmlDoc = new XmlDocument();
		// With no resolver, LoadXml fetches no external DTD or entity that the text refers to.
		xmlDoc.XmlResolver = null;
		// Surrounding whitespace is trimmed first. LoadXml throws on malformed text, and nothing
		// here catches that, so in that case no response message is sent.
		xmlDoc.LoadXml(jsonString.Trim());
		
		// iNodeCount is the number of nodes read and iResultCount the number with a positive ret;
		// the outcome compares the two.
		int iNodeCount = 0;
		int iResultCount = 0;
		if(xmlDoc != null) 
		{
			XmlNodeList xnList = xmlDoc.SelectNodes("server/friend");
			foreach (XmlNode data in xnList)
			{
				// A positive ret marks a good row and is also the friend's index. A row with ret
				// zero or below is skipped but still counted in iNodeCount.
				if(Convert.ToInt64(data["ret"].InnerText) > 0)
				{
					PTypes_Friend friendInfo = new PTypes_Friend();
					
					friendInfo.index = Convert.ToInt64(data["ret"].InnerText);
					friendInfo.fbid = data["id"].InnerText;
					friendInfo.name = data["name"].InnerText;
					friendInfo.nick = data["nick"].InnerText;
					// Convert.ToByte throws OverflowException for a rank or level outside 0 to
					// 255, and the Convert.ToInt16 on the next line throws for a character outside
					// the short range.
					friendInfo.rank = Convert.ToByte(data["rank"].InnerText);
					friendInfo.character = Convert.ToInt16(data["character"].InnerText);
					friendInfo.level = Convert.ToByte(data["level"].InnerText);
					friendInfo.battleScore = Convert.ToInt32(data["score"].InnerText);
					friendInfo.battleRanking = Convert.ToInt64(data["ranking"].InnerText);
				
					if (friendInfo.fbid != null)
					{
						// Add throws on a key already present, so a friend already in the list, or
						// an id repeated in the reply, ends the parse with an exception.
						Mng.I.MeUserInfo.UserTable.FriendList.Add(friendInfo.fbid, friendInfo);	
					}							
					iResultCount++;
				}
			}
			// For example, three friend nodes with rets 12, 0 and 40 add two friends and give 2
			// against 3, so the fail message is sent, yet the two friends stay added. No friend
			// node at all gives 0 == 0 and success.
			iNodeCount += xnList.Count;
			
			// 수신받은 data 확인
			if(iResultCount == iNodeCount)
			{
				HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnFriendAddALLSuccess);
			}
			else
			{
				HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnFriendAddAllFail);
			}
		}
	}
	
	/// <summary>
	/// Rebuilds FriendList and AdventureRanking from the reply and stores the next run time.
	/// </summary>
	public static void ReceiveFriendInfo(string str)
	{
		string jsonString = (string)JsonReader.Deserialize(str);
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.XmlResolver = null;
		xmlDoc.LoadXml(jsonString.Trim());
		
		// Both collections are cleared before the onoff and overlap checks, so an early return
		// there leaves them empty.
		Mng.I.MeUserInfo.UserTable.FriendList.Clear();
		Mng.I.MeUserInfo.UserTable.AdventureRanking.Clear();
		
		int iNodeCount = 0;
		int iResultCount = 0;
		if(xmlDoc != null) 
		{
			/*on off 체크*/
			XmlNodeList xnOff = xmlDoc.SelectNodes("server/onoff");
			foreach (XmlNode data in xnOff)
			{
				// ret -6 in an onoff node means the server is off: ret and retmsg are logged and
				// the method ends before any friend is read.
				if(Convert.ToInt64(data["ret"].InnerText) == -6)
				{
					Debug.Log("ret : " + data["ret"].InnerText);
					Debug.Log("retmsg : " + data["retmsg"].InnerText);
					HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnServerOff);
					return;
				}
			}
			/*데이터 중복수신 체크*/
			XmlNodeList xnResult = xmlDoc.SelectNodes("server/overlap");
			foreach (XmlNode data in xnResult)
			{
				// ret -5 in an overlap node sends OnOverlapAccess and ends the method.
				if(Convert.ToInt64(data["ret"].InnerText) == -5)
				{
					HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnOverlapAccess);
					return;
				}
			}
			
			XmlNodeList xnList = xmlDoc.SelectNodes("server/nextrundate");
			foreach (XmlNode data in xnList)
			{
				// Each nextrundate node is counted as good whatever its content; if there are
				// several, the last one's time is kept.
				Mng.I.nNextRunDateTime = Convert.ToInt64(data["time"].InnerText);	
				iResultCount++;
			}
			// The counts add up across node kinds, so the nextrundate and friend nodes are judged
			// together. With 1 nextrundate and 4 friends, one of which has ret 0, it is 4 against
			// 5 and the fail message is sent.
			iNodeCount += xnList.Count;
			
			xnList = xmlDoc.SelectNodes("server/friend");
			foreach (XmlNode data in xnList)
			{
				if(Convert.ToInt64(data["ret"].InnerText) > 0)
				{
					PTypes_Friend friendInfo = new PTypes_Friend();
					
					friendInfo.index = Convert.ToInt64(data["ret"].InnerText);
					friendInfo.fbid = data["id"].InnerText;
					friendInfo.name = data["name"].InnerText;
					friendInfo.nick = data["nick"].InnerText;
					friendInfo.rank = Convert.ToByte(data["rank"].InnerText);
					friendInfo.character = Convert.ToInt16(data["character"].InnerText);
					friendInfo.level = Convert.ToByte(data["level"].InnerText);
					friendInfo.battleScore = Convert.ToInt32(data["score"].InnerText);
					friendInfo.battleRanking = Convert.ToInt64(data["ranking"].InnerText);
					friendInfo.adventureScore = Convert.ToInt32(data["advscore"].InnerText);
					friendInfo.adventureRanking = Convert.ToInt64(data["advranking"].InnerText);
				
					// The player's own Facebook id is kept out of FriendList, but the same row
					// still goes into AdventureRanking below, so the ranking includes the player.
					if (friendInfo.fbid != null &&  friendInfo.fbid != HFBookMng.I.sFacebookID )
					{
						Mng.I.MeUserInfo.UserTable.FriendList.Add(friendInfo.fbid, friendInfo);	
					}
					
					// A second object holds the same values, so that later writes to a FriendList
					// entry, as ReceiveFriendSelect makes, leave the ranking rows as they were.
					PTypes_Friend adventureInfo = new PTypes_Friend();
					
					adventureInfo.index = Convert.ToInt64(data["ret"].InnerText);
					adventureInfo.fbid = data["id"].InnerText;
					adventureInfo.name = data["name"].InnerText;
					adventureInfo.nick = data["nick"].InnerText;
					adventureInfo.rank = Convert.ToByte(data["rank"].InnerText);
					adventureInfo.character = Convert.ToInt16(data["character"].InnerText);
					adventureInfo.level = Convert.ToByte(data["level"].InnerText);
					adventureInfo.battleScore = Convert.ToInt32(data["score"].InnerText);
					adventureInfo.battleRanking = Convert.ToInt64(data["ranking"].InnerText);
					adventureInfo.adventureScore = Convert.ToInt32(data["advscore"].InnerText);
					adventureInfo.adventureRanking = Convert.ToInt64(data["advranking"].InnerText);
					
					// The ranking is keyed by nick, so two rows with the same nick make Add throw.
					Mng.I.MeUserInfo.UserTable.AdventureRanking.Add(adventureInfo.nick, adventureInfo);
										
					iResultCount++;
				}
			}
			iNodeCount += xnList.Count;
			
			// 수신받은 data 확인
			if(iResultCount == iNodeCount)
			{
				HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnFriendInfoSuccess);
			}
			else
			{
				HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnFriendInfoFail);
			}
		}
	}
	
	/// <summary>
	/// For each good info node, finds the friend with the node's fbid in FriendList and refreshes
	/// its equipment and stats. It then copies the same data into UserTable.Ai.
	/// </summary>
	public static void ReceiveFriendSelect(string str)
	{
		string jsonString = (string)JsonReader.Deserialize(str);
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.XmlResolver = null;
		xmlDoc.LoadXml(jsonString.Trim());
		
		int iNodeCount = 0;
		int iResultCount = 0;
		if(xmlDoc != null) 
		{
			
			/*on off 체크*/
			XmlNodeList xnOff = xmlDoc.SelectNodes("server/onoff");
			foreach (XmlNode data in xnOff)
			{
				if(Convert.ToInt64(data["ret"].InnerText) == -6)
				{
					Debug.Log("ret : " + data["ret"].InnerText);
					Debug.Log("retmsg : " + data["retmsg"].InnerText);
					HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnServerOff);
					return;
				}
			}
			/*데이터 중복수신 체크*/
			XmlNodeList xnResult = xmlDoc.SelectNodes("server/overlap");
			foreach (XmlNode data in xnResult)
			{
				if(Convert.ToInt64(data["ret"].InnerText) == -5)
				{
					HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnOverlapAccess);
					return;
				}
			}
			
			XmlNodeList xnList = xmlDoc.SelectNodes("server/info");
			foreach (XmlNode data in xnList)
			{
				if(Convert.ToInt64(data["ret"].InnerText) > 0)
				{
					// The loop only writes fields of the entries through the indexer and adds or
					// removes no key, so enumerating Values stays valid while it runs.
					foreach (PTypes_Friend friendVal in Mng.I.MeUserInfo.UserTable.FriendList.Values)
					{
						if (friendVal.fbid == data["fbid"].InnerText)
						{
							Mng.I.MeUserInfo.UserTable.FriendList[friendVal.fbid].character = short.Parse(data["character"].InnerText);
							Mng.I.MeUserInfo.UserTable.FriendList[friendVal.fbid].charactername = data["charactername"].InnerText;
							Mng.I.MeUserInfo.UserTable.FriendList[friendVal.fbid].level = byte.Parse(data["level"].InnerText);
							Mng.I.MeUserInfo.UserTable.FriendList[friendVal.fbid].acc = short.Parse(data["acc"].InnerText);
							Mng.I.MeUserInfo.UserTable.FriendList[friendVal.fbid].accname = data["accname"].InnerText;
							Mng.I.MeUserInfo.UserTable.FriendList[friendVal.fbid].enchant = byte.Parse(data["enchant"].InnerText);
							
							foreach (PCharacter_Data lvVal in Mng.I.StoreData.CharacterLevelData)
							{
								// The base stats come from the CharacterLevelData row whose level
								// matches and whose num equals the base number that
								// CalcBaseCharNum gives for the character. If no row matches, the
								// old stats stay; if several match, the last one wins.
								if(lvVal.level == Mng.I.MeUserInfo.UserTable.FriendList[friendVal.fbid].level && lvVal.num == HEtcMng.I.CalcBaseCharNum(Mng.I.MeUserInfo.UserTable.FriendList[friendVal.fbid].character.ToString()) )
								{
									Mng.I.MeUserInfo.UserTable.FriendList[friendVal.fbid].attributes.attack = lvVal.attributes.attack;
									Mng.I.MeUserInfo.UserTable.FriendList[friendVal.fbid].attributes.defence = lvVal.attributes.defence;
									Mng.I.MeUserInfo.UserTable.FriendList[friendVal.fbid].attributes.stamina = lvVal.attributes.stamina;
									Mng.I.MeUserInfo.UserTable.FriendList[friendVal.fbid].attributes.range = lvVal.attributes.range;
									Mng.I.MeUserInfo.UserTable.FriendList[friendVal.fbid].attributes.speed = lvVal.attributes.speed;
									Mng.I.MeUserInfo.UserTable.FriendList[friendVal.fbid].attributes.jump = lvVal.attributes.jump;
									Mng.I.MeUserInfo.UserTable.FriendList[friendVal.fbid].attributes.hp = lvVal.attributes.hp;
									
								}
							}
							
							// The additional stats are first set from the reply's add values. The
							// character's skin and the accessory then add to them below.
							Mng.I.MeUserInfo.UserTable.FriendList[friendVal.fbid].addition_attributes.attack = short.Parse(data["addattack"].InnerText);
							Mng.I.MeUserInfo.UserTable.FriendList[friendVal.fbid].addition_attributes.defence = short.Parse(data["adddefence"].InnerText);
							Mng.I.MeUserInfo.UserTable.FriendList[friendVal.fbid].addition_attributes.stamina = short.Parse(data["addstamina"].InnerText);
							Mng.I.MeUserInfo.UserTable.FriendList[friendVal.fbid].addition_attributes.range = short.Parse(data["addrange"].InnerText);
							Mng.I.MeUserInfo.UserTable.FriendList[friendVal.fbid].addition_attributes.speed = short.Parse(data["addspeed"].InnerText);
							Mng.I.MeUserInfo.UserTable.FriendList[friendVal.fbid].addition_attributes.jump = short.Parse(data["addjump"].InnerText);
							Mng.I.MeUserInfo.UserTable.FriendList[friendVal.fbid].addition_attributes.hp = short.Parse(data["addhp"].InnerText);
							
							
							// SkinData is indexed by the full character number, whereas the level
							// table above uses the base number. For example, addattack 5, skin
							// attack 3 and accessory attack 2 give an addition attack of 10.
							Mng.I.MeUserInfo.UserTable.FriendList[friendVal.fbid].addition_attributes.attack += Mng.I.StoreData.SkinData[Mng.I.MeUserInfo.UserTable.FriendList[friendVal.fbid].character].attributes.attack;
							Mng.I.MeUserInfo.UserTable.FriendList[friendVal.fbid].addition_attributes.defence += Mng.I.StoreData.SkinData[Mng.I.MeUserInfo.UserTable.FriendList[friendVal.fbid].character].attributes.defence;
							Mng.I.MeUserInfo.UserTable.FriendList[friendVal.fbid].addition_attributes.stamina += Mng.I.StoreData.SkinData[Mng.I.MeUserInfo.UserTable.FriendList[friendVal.fbid].character].attributes.stamina;
							Mng.I.MeUserInfo.UserTable.FriendList[friendVal.fbid].addition_attributes.range += Mng.I.StoreData.SkinData[Mng.I.MeUserInfo.UserTable.FriendList[friendVal.fbid].character].attributes.range;
							Mng.I.MeUserInfo.UserTable.FriendList[friendVal.fbid].addition_attributes.speed += Mng.I.StoreData.SkinData[Mng.I.MeUserInfo.UserTable.FriendList[friendVal.fbid].character].attributes.speed;
							Mng.I.MeUserInfo.UserTable.FriendList[friendVal.fbid].addition_attributes.jump += Mng.I.StoreData.SkinData[Mng.I.MeUserInfo.UserTable.FriendList[friendVal.fbid].character].attributes.jump;
							Mng.I.MeUserInfo.UserTable.FriendList[friendVal.fbid].addition_attributes.hp += Mng.I.StoreData.SkinData[Mng.I.MeUserInfo.UserTable.FriendList[friendVal.fbid].character].attributes.hp;
							// An acc of -1 means no accessory, and AccData is then not read.
							if (Mng.I.MeUserInfo.UserTable.FriendList[friendVal.fbid].acc != -1)
							{
								Mng.I.MeUserInfo.UserTable.FriendList[friendVal.fbid].addition_attributes.attack += Mng.I.StoreData.AccData[Mng.I.MeUserInfo.UserTable.FriendList[friendVal.fbid].acc].attributes.attack;
								Mng.I.MeUserInfo.UserTable.FriendList[friendVal.fbid].addition_attributes.defence += Mng.I.StoreData.AccData[Mng.I.MeUserInfo.UserTable.FriendList[friendVal.fbid].acc].attributes.defence;
								Mng.I.MeUserInfo.UserTable.FriendList[friendVal.fbid].addition_attributes.stamina += Mng.I.StoreData.AccData[Mng.I.MeUserInfo.UserTable.FriendList[friendVal.fbid].acc].attributes.stamina;
								Mng.I.MeUserInfo.UserTable.FriendList[friendVal.fbid].addition_attributes.range += Mng.I.StoreData.AccData[Mng.I.MeUserInfo.UserTable.FriendList[friendVal.fbid].acc].attributes.range;
								Mng.I.MeUserInfo.UserTable.FriendList[friendVal.fbid].addition_attributes.speed += Mng.I.StoreData.AccData[Mng.I.MeUserInfo.UserTable.FriendList[friendVal.fbid].acc].attributes.speed;
								Mng.I.MeUserInfo.UserTable.FriendList[friendVal.fbid].addition_attributes.jump += Mng.I.StoreData.AccData[Mng.I.MeUserInfo.UserTable.FriendList[friendVal.fbid].acc].attributes.jump;
								Mng.I.MeUserInfo.UserTable.FriendList[friendVal.fbid].addition_attributes.hp += Mng.I.StoreData.AccData[Mng.I.MeUserInfo.UserTable.FriendList[friendVal.fbid].acc].attributes.hp;
							}
							
							/*티켓보낸 시간*/
							Mng.I.MeUserInfo.UserTable.FriendList[friendVal.fbid].tickettime = Convert.ToInt64(data["ticketsendtime"].InnerText);
							
							Mng.I.MeUserInfo.UserTable.FriendList[friendVal.fbid].matchtime = Convert.ToInt64(data["matchtime"].InnerText);
							
							/*Ai유저정보에  셋팅*/
							Mng.I.MeUserInfo.UserTable.Ai.index = long.Parse(data["index"].InnerText);;
							Mng.I.MeUserInfo.UserTable.Ai.nick = Mng.I.MeUserInfo.UserTable.FriendList[friendVal.fbid].nick;
							Mng.I.MeUserInfo.UserTable.Ai.character = short.Parse(data["character"].InnerText);
							Mng.I.MeUserInfo.UserTable.Ai.charactername = data["charactername"].InnerText;
							Mng.I.MeUserInfo.UserTable.Ai.level = byte.Parse(data["level"].InnerText);
							Mng.I.MeUserInfo.UserTable.Ai.acc = short.Parse(data["acc"].InnerText);
							Mng.I.MeUserInfo.UserTable.Ai.accname = data["accname"].InnerText;
							Mng.I.MeUserInfo.UserTable.Ai.enchant = byte.Parse(data["enchant"].InnerText);
							// The Ai's base stats are looked up with the same level and
							// base-number match as the friend's. If no row matches, the Ai keeps
							// its previous stats.
							foreach (PCharacter_Data lvVal in Mng.I.StoreData.CharacterLevelData)
							{
								if(lvVal.level == Mng.I.MeUserInfo.UserTable.Ai.level && lvVal.num == HEtcMng.I.CalcBaseCharNum(Mng.I.MeUserInfo.UserTable.Ai.character.ToString()) )
								{
									Mng.I.MeUserInfo.UserTable.Ai.attributes.attack = lvVal.attributes.attack;
									Mng.I.MeUserInfo.UserTable.Ai.attributes.defence = lvVal.attributes.defence;
									Mng.I.MeUserInfo.UserTable.Ai.attributes.stamina = lvVal.attributes.stamina;
									Mng.I.MeUserInfo.UserTable.Ai.attributes.range = lvVal.attributes.range;
									Mng.I.MeUserInfo.UserTable.Ai.attributes.speed = lvVal.attributes.speed;
									Mng.I.MeUserInfo.UserTable.Ai.attributes.jump = lvVal.attributes.jump;
									Mng.I.MeUserInfo.UserTable.Ai.attributes.hp = lvVal.attributes.hp;
									
								}
							}
							
							// Each Ai addition stat is the reply's value plus the skin's, plus the
							// accessory's below when acc is not -1. This is the same sum as the
							// friend entry, built on a separate object.
							Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.attack = short.Parse(data["addattack"].InnerText);
							Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.attack += Mng.I.StoreData.SkinData[Mng.I.MeUserInfo.UserTable.Ai.character].attributes.attack;
							Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.defence = short.Parse(data["adddefence"].InnerText);
							Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.defence += Mng.I.StoreData.SkinData[Mng.I.MeUserInfo.UserTable.Ai.character].attributes.defence;
							Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.stamina = short.Parse(data["addstamina"].InnerText);
							Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.stamina += Mng.I.StoreData.SkinData[Mng.I.MeUserInfo.UserTable.Ai.character].attributes.stamina;
							Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.range = short.Parse(data["addrange"].InnerText);
							Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.range += Mng.I.StoreData.SkinData[Mng.I.MeUserInfo.UserTable.Ai.character].attributes.range;
							Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.speed = short.Parse(data["addspeed"].InnerText);
							Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.speed += Mng.I.StoreData.SkinData[Mng.I.MeUserInfo.UserTable.Ai.character].attributes.speed;
							Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.jump = short.Parse(data["addjump"].InnerText);
							Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.jump += Mng.I.StoreData.SkinData[Mng.I.MeUserInfo.UserTable.Ai.character].attributes.jump;
							Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.hp = short.Parse(data["addhp"].InnerText);
							Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.hp += Mng.I.StoreData.SkinData[Mng.I.MeUserInfo.UserTable.Ai.character].attributes.hp;
							if (Mng.I.MeUserInfo.UserTable.Ai.acc != -1)
							{
								Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.attack += Mng.I.StoreData.AccData[Mng.I.MeUserInfo.UserTable.Ai.acc].attributes.attack;
								Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.defence += Mng.I.StoreData.AccData[Mng.I.MeUserInfo.UserTable.Ai.acc].attributes.defence;
								Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.stamina += Mng.I.StoreData.AccData[Mng.I.MeUserInfo.UserTable.Ai.acc].attributes.stamina;
								Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.range += Mng.I.StoreData.AccData[Mng.I.MeUserInfo.UserTable.Ai.acc].attributes.range;
								Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.speed += Mng.I.StoreData.AccData[Mng.I.MeUserInfo.UserTable.Ai.acc].attributes.speed;
								Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.jump += Mng.I.StoreData.AccData[Mng.I.MeUserInfo.UserTable.Ai.acc].attributes.jump;
								Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.hp += Mng.I.StoreData.AccData[Mng.I.MeUserInfo.UserTable.Ai.acc].attributes.hp;
							}
							// The Ai's rank is taken from the friend entry, since the info node
							// carries no rank here.
							Mng.I.MeUserInfo.UserTable.Ai.rank = Mng.I.MeUserInfo.UserTable.FriendList[friendVal.fbid].rank;
							
							}
						}
					// A good node counts as a success even when no friend in FriendList has its
					// fbid, so the reply can succeed while nothing was updated.
					iResultCount++;
				}
			}
			iNodeCount += xnList.Count;
			
			// 수신받은 data 확인
			if(iResultCount == iNodeCount)
			{
				HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnFriendSelectSuccess);
			}
			else
			{
				HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnFriendSelectFail);
			}
		};
	}
	
	/// <summary>
	/// Stores the new ticket send time on the friend named by each good info node.
	/// </summary>
	public static void ReceiveFriendTicketSend(string str)
	{
		string jsonString = (string)JsonReader.Deserialize(str);
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.XmlResolver = null;
		xmlDoc.LoadXml(jsonString.Trim());
		
		int iNodeCount = 0;
		int iResultCount = 0;
		if(xmlDoc != null) 
		{
			/*on off 체크*/
			XmlNodeList xnOff = xmlDoc.SelectNodes("server/onoff");
			foreach (XmlNode data in xnOff)
			{
				if(Convert.ToInt64(data["ret"].InnerText) == -6)
				{
					Debug.Log("ret : " + data["ret"].InnerText);
					Debug.Log("retmsg : " + data["retmsg"].InnerText);
					HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnServerOff);
					return;
				}
			}
			/*데이터 중복수신 체크*/
			XmlNodeList xnResult = xmlDoc.SelectNodes("server/overlap");
			foreach (XmlNode data in xnResult)
			{
				if(Convert.ToInt64(data["ret"].InnerText) == -5)
				{
					HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnOverlapAccess);
					return;
				}
			}
			
			XmlNodeList xnList = xmlDoc.SelectNodes("server/info");
			foreach (XmlNode data in xnList)
			{
				if(Convert.ToInt64(data["ret"].InnerText) > 0)
				{
					// With a null or empty FriendList the time is not stored, yet the node still
					// counts as good and the reply can succeed.
					if (Mng.I.MeUserInfo.UserTable.FriendList != null && Mng.I.MeUserInfo.UserTable.FriendList.Count > 0)
					{
						// The friend is looked up directly by the node's fbid, so an fbid that is
						// not a key of a non-empty list fails in the indexer.
						Mng.I.MeUserInfo.UserTable.FriendList[data["fbid"].InnerText].tickettime = Convert.ToInt64(data["ticketsendtime"].InnerText);	
					}
					iResultCount++;
				}
			}
			iNodeCount += xnList.Count;
			
			// 수신받은 data 확인
			if(iResultCount == iNodeCount)
			{
				HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnFriendTicketSendSuccess);
			}
			else
			{
				HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnFriendTicketSendFail);
			}
		};
		
	}
	
	/// <summary>
	/// Only logs the reply and changes no state. The success message goes out when every info node
	/// has a positive ret.
	/// </summary>
	public static void ReceiveFriendInviteTicket(string str)
	{
		string jsonString = (string)JsonReader.Deserialize(str);
		Debug.Log(jsonString);
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.XmlResolver = null;
		xmlDoc.LoadXml(jsonString.Trim());
		
		int iNodeCount = 0;
		int iResultCount = 0;
		if(xmlDoc != null) 
		{
			/*on off 체크*/
			XmlNodeList xnOff = xmlDoc.SelectNodes("server/onoff");
			foreach (XmlNode data in xnOff)
			{
				if(Convert.ToInt64(data["ret"].InnerText) == -6)
				{
					Debug.Log("ret : " + data["ret"].InnerText);
					Debug.Log("retmsg : " + data["retmsg"].InnerText);
					HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnServerOff);
					return;
				}
			}
			/*데이터 중복수신 체크*/
			XmlNodeList xnResult = xmlDoc.SelectNodes("server/overlap");
			foreach (XmlNode data in xnResult)
			{
				if(Convert.ToInt64(data["ret"].InnerText) == -5)
				{
					HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnOverlapAccess);
					return;
				}
			}
			
			XmlNodeList xnList = xmlDoc.SelectNodes("server/info");
			foreach (XmlNode data in xnList)
			{
				if(Convert.ToInt64(data["ret"].InnerText) > 0)
				{
					// A good node's ret and retmsg are logged and nothing is stored. A node with
					// ret zero or below is neither logged nor counted, which makes the reply fail.
					Debug.Log(data["ret"].InnerText);
					Debug.Log(data["retmsg"].InnerText);
					iResultCount++;
				}
			}
			iNodeCount += xnList.Count;
			
			// 수신받은 data 확인
			if(iResultCount == iNodeCount)
			{
				HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnFriendInviteSuccess);
			}
			else
			{
				HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnFriendInviteSendFail);
			}
		};
		
	}
	
}
