/*
 * Turns server replies to user-data requests into updates of the local player's tables, then posts
 * one result message. Each method decodes a JSON string whose value is an XML document. It first
 * checks the server/onoff and server/overlap nodes and returns early with a server-off or
 * duplicate-access message when their ret is -6 or -5. Otherwise it walks its own data nodes and
 * writes them into Mng.I.MeUserInfo.UserTable. Success means every data node carried a ret above
 * zero, and the result goes to HEtcMng.I unless parsing throws first.
 */
using UnityEngine;
using System;
using System.Xml;
using JsonFx.Json;
using GameCommon;

/// <summary>
/// Every method is static and touches only its argument and the shared singletons Mng.I and
/// HEtcMng.I, so no instance of this component is needed to call them.
/// </summary>
public class PUserResponse : MonoBehaviour 
{
	#region 유저관련 함수
	//티켓 시간 변경
	public static void ReceiveTicketTimeUpdate(String str)
	{
		// The cast assumes the JSON value is a string; any other JSON value, such as an object or
		// a number, makes the cast throw InvalidCastException.
		string astring = (string)JsonReader.Deserialize(str);
		XmlDocument xdoc = new XmlDocument ();
		// With a null resolver the document fetches no external DTDs or entities named in the
		// reply, so loading depends only on the received text.
		xdoc.XmlResolver = null;
		// Trim removes whitespace around the XML, since whitespace before an XML declaration makes
		// LoadXml throw. Malformed XML throws XmlException out of this method, and no message is
		// sent.
		xdoc.LoadXml (astring.Trim ());
		// count tallies info nodes whose ret is positive; successcount later takes the total
		// number of info nodes, and the two are compared to choose the result.
		int count = 0;
		int successcount = 0;
		
		if(xdoc != null)
		{
			// This loop runs before the overlap loop, so a reply carrying both -6 and -5 is
			// reported as server off.
			XmlNodeList Roomnodelistonoff= xdoc.SelectNodes("server/onoff");
			foreach(XmlNode node in Roomnodelistonoff)
			{
				if(Convert.ToInt64(node["ret"].InnerText) == -6)
				{
					// retmsg must exist as a child element: a missing element makes the indexer
					// return null, and reading InnerText then throws.
					Debug.Log ("ret : " + node["ret"].InnerText);
					Debug.Log ("retmsg : " + node["retmsg"].InnerText);
					// The method returns right after posting, so no user data is touched on a
					// server-off reply.
					HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnServerOff);
					return;
				}
			}
			
			XmlNodeList Roomnodelistoverlap= xdoc.SelectNodes("server/overlap");
			foreach(XmlNode node in Roomnodelistoverlap)
			{
				if(Convert.ToInt64(node["ret"].InnerText) == -5)
				{
					// As with server off, the early return leaves the user table unchanged.
					HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnOverlapAccess);
					return;
				}
			}
			
			XmlNodeList Roomnodelist= xdoc.SelectNodes("server/info");
			
			foreach(XmlNode node in Roomnodelist)
			{
				// A node with ret 0 or below is skipped but still counted in the total later,
				// which turns the result into failure.
				if(Convert.ToInt64(node["ret"].InnerText) > 0)
				{
					// short.Parse throws on text outside -32768..32767. Each positive node
					// overwrites ticket and tickettime, so with several info nodes the last
					// positive one wins.
					Mng.I.MeUserInfo.UserTable.ticket = short.Parse(node["ticket"].InnerText);
					Mng.I.MeUserInfo.UserTable.tickettime = long.Parse(node["tickettime"].InnerText);
					
					count++;
				}
			}
			
			// With two info nodes, one with ret 1 and one with ret 0, count is 1 and successcount
			// 2, so Fail is posted. With no info nodes both stay 0 and success is posted.
			successcount += Roomnodelist.Count;
			
			if(successcount == count)
			{
				HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnTicketTimeUpdateSuccess);
			}
			else
			{
				HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnTicketTimeUpdateFail);
			}
		}
	}
	
	//슬롯 호스터리(공격형/방어형)
	public static void ReceiveSlotAcc(String str)
	{
		string astring = (string)JsonReader.Deserialize(str);
		XmlDocument xdoc = new XmlDocument ();
		xdoc.XmlResolver = null;
		xdoc.LoadXml (astring.Trim ());
		int count = 0;
		int successcount = 0;
		
		if(xdoc != null)
		{
			XmlNodeList Roomnodelistonoff= xdoc.SelectNodes("server/onoff");
			foreach(XmlNode node in Roomnodelistonoff)
			{
				if(Convert.ToInt64(node["ret"].InnerText) == -6)
				{
					Debug.Log ("ret : " + node["ret"].InnerText);
					Debug.Log ("retmsg : " + node["retmsg"].InnerText);
					HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnServerOff);
					return;
				}
			}
			
			XmlNodeList Roomnodelistoverlap= xdoc.SelectNodes("server/overlap");
			foreach(XmlNode node in Roomnodelistoverlap)
			{
				if(Convert.ToInt64(node["ret"].InnerText) == -5)
				{
					HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnOverlapAccess);
					return;
				}
			}
			
			// All positive slot nodes write into the one SlotAcc record, so with several of them
			// the last one remains.
			XmlNodeList nodelist= xdoc.SelectNodes("server/slot");
			
			foreach(XmlNode node in nodelist)
			{
				if(Convert.ToInt64(node["ret"].InnerText) > 0)
				{
					//중요 아이템이 가지고 있는것
					Mng.I.MeUserInfo.UserTable.SlotAcc.num 			= short.Parse(node["num"].InnerText);
					// num -1 marks an empty slot: only num is written, and every other SlotAcc
					// field keeps whatever it held before.
					if(Mng.I.MeUserInfo.UserTable.SlotAcc.num != -1)
					{
						// count is parsed as a byte, so text above 255 or below 0 throws
						// OverflowException.
						Mng.I.MeUserInfo.UserTable.SlotAcc.count 		= byte.Parse (node["count"].InnerText);
						Mng.I.MeUserInfo.UserTable.SlotAcc.name 		= node["name"].InnerText;
						Mng.I.MeUserInfo.UserTable.SlotAcc.coinPrice 	= int.Parse (node["coinprice"].InnerText);
						// set goes through short then Convert.ToBoolean: 0 gives false, and any
						// other value, such as 2, gives true.
						Mng.I.MeUserInfo.UserTable.SlotAcc.isSet 		= Convert.ToBoolean(short.Parse(node["set"].InnerText));
						Mng.I.MeUserInfo.UserTable.SlotAcc.enchant 		= byte.Parse (node["enchant"].InnerText);
						Mng.I.MeUserInfo.UserTable.SlotAcc.maxenchant 	= byte.Parse (node["maxenchant"].InnerText);

						// Base attributes come from the store table indexed by num, not from the
						// reply, so num must be a valid index into AccData for this lookup to
						// succeed.
						Mng.I.MeUserInfo.UserTable.SlotAcc.attributes	.attack 	= Mng.I.StoreData.AccData[Mng.I.MeUserInfo.UserTable.SlotAcc.num].attributes		.attack;
						Mng.I.MeUserInfo.UserTable.SlotAcc.attributes	.defence 	= Mng.I.StoreData.AccData[Mng.I.MeUserInfo.UserTable.SlotAcc.num].attributes		.defence;
						Mng.I.MeUserInfo.UserTable.SlotAcc.attributes	.stamina 	= Mng.I.StoreData.AccData[Mng.I.MeUserInfo.UserTable.SlotAcc.num].attributes		.stamina;
						Mng.I.MeUserInfo.UserTable.SlotAcc.attributes	.range 		= Mng.I.StoreData.AccData[Mng.I.MeUserInfo.UserTable.SlotAcc.num].attributes		.range;
						Mng.I.MeUserInfo.UserTable.SlotAcc.attributes	.speed 		= Mng.I.StoreData.AccData[Mng.I.MeUserInfo.UserTable.SlotAcc.num].attributes		.speed;
						Mng.I.MeUserInfo.UserTable.SlotAcc.attributes	.jump 		= Mng.I.StoreData.AccData[Mng.I.MeUserInfo.UserTable.SlotAcc.num].attributes		.jump;
						Mng.I.MeUserInfo.UserTable.SlotAcc.attributes	.hp 		= Mng.I.StoreData.AccData[Mng.I.MeUserInfo.UserTable.SlotAcc.num].attributes		.hp;

						// Added attributes come from the reply itself and are kept apart from the
						// base values copied above.
						Mng.I.MeUserInfo.UserTable.SlotAcc.addition_attributes.attack 		= short.Parse(node["attack"].InnerText);
						Mng.I.MeUserInfo.UserTable.SlotAcc.addition_attributes.defence 		= short.Parse(node["defence"].InnerText);
						Mng.I.MeUserInfo.UserTable.SlotAcc.addition_attributes.stamina 	= short.Parse(node["stamina"].InnerText);
						Mng.I.MeUserInfo.UserTable.SlotAcc.addition_attributes.range 		= short.Parse(node["range"].InnerText);
						Mng.I.MeUserInfo.UserTable.SlotAcc.addition_attributes.speed 		= short.Parse(node["speed"].InnerText);
						Mng.I.MeUserInfo.UserTable.SlotAcc.addition_attributes.jump 		= short.Parse(node["jump"].InnerText);
						Mng.I.MeUserInfo.UserTable.SlotAcc.addition_attributes.hp 			= short.Parse(node["hp"].InnerText);

						//최대치가 아니면 인첸용 아이템이 필요하다.
						if(Mng.I.MeUserInfo.UserTable.SlotAcc.enchant != Mng.I.MeUserInfo.UserTable.SlotAcc.maxenchant)
						{
							// Reached only while enchant differs from maxenchant. With enchant 5
							// and maxenchant 5, stonenum and stonename are neither read nor
							// changed, so the reply may omit them at full enchant.
							Mng.I.MeUserInfo.UserTable.SlotAcc.stonenum 	= short.Parse(node["stonenum"].InnerText);
							Mng.I.MeUserInfo.UserTable.SlotAcc.stonename 	= node["stonename"].InnerText;
						}

						// info is read last, so a missing info element throws after the other
						// fields are written, leaving SlotAcc partly updated.
						Mng.I.MeUserInfo.UserTable.SlotAcc.info 		= node["info"].InnerText;
					}
					
					count++;
				}
			}
			
			successcount += nodelist.Count;
			
			if(successcount == count)
			{
				HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnSlotAccSuccess);
			}
			else
			{
				HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnSlotAccFail);
			}
		}
	}
	
	//슬롯 스킬
	public static void ReceiveSlotSkill(String str)
	{
		string astring = (string)JsonReader.Deserialize(str);
		XmlDocument xdoc = new XmlDocument ();
		xdoc.XmlResolver = null;
		xdoc.LoadXml (astring.Trim ());
		int count = 0;
		int successcount = 0;
		
		if(xdoc != null)
		{
			XmlNodeList Roomnodelistonoff= xdoc.SelectNodes("server/onoff");
			foreach(XmlNode node in Roomnodelistonoff)
			{
				if(Convert.ToInt64(node["ret"].InnerText) == -6)
				{
					Debug.Log ("ret : " + node["ret"].InnerText);
					Debug.Log ("retmsg : " + node["retmsg"].InnerText);
					HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnServerOff);
					return;
				}
			}
			
			XmlNodeList Roomnodelistoverlap= xdoc.SelectNodes("server/overlap");
			foreach(XmlNode node in Roomnodelistoverlap)
			{
				if(Convert.ToInt64(node["ret"].InnerText) == -5)
				{
					HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnOverlapAccess);
					return;
				}
			}
			
			XmlNodeList nodelist= xdoc.SelectNodes("server/slot");
			
			//딕셔너리 초기화
			Mng.I.MeUserInfo.UserTable.SlotSkillDic.Clear();
			
			// The dictionary was cleared just before this loop, so slots absent from this reply
			// disappear. If a parse throws midway, it holds only the entries added before the
			// failure.
			foreach(XmlNode node in nodelist)
			{
				if(Convert.ToInt64(node["ret"].InnerText) > 0)
				{
					//중요 아이템이 가지고 있는것
					PItem_Data item = new PItem_Data();
					// slot is the dictionary key; two positive nodes with the same slot make
					// Dictionary.Add throw ArgumentException.
					item.slot     	= byte.Parse (node["slot"].InnerText);
					item.num        = short.Parse (node["num"].InnerText);
					// An item with num -1 is still added with only slot and num set, so an empty
					// slot remains present as a key.
					if(item.num != -1)
					{
						// count is parsed as a short here, so it accepts values that the byte
						// parse used for SlotAcc rejects, such as 300.
						item.count    	= short.Parse (node["count"].InnerText);
						item.isSet   	= Convert.ToBoolean(short.Parse(node["set"].InnerText));
						item.name       = node["name"].InnerText;
						item.coinPrice  = int.Parse (node["coinprice"].InnerText);
						item.info       = node["info"].InnerText;
					}

					//중요 아이템 딕셔너리에 넣어줌
					Mng.I.MeUserInfo.UserTable.SlotSkillDic.Add (item.slot, item);
					
					count++;
				}
			}
			
			// Same rule as the other methods: success only when every slot node had a positive
			// ret. An empty reply counts as success with an empty dictionary.
			successcount += nodelist.Count;
			
			if(successcount == count)
			{
				HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnSlotSkillSuccess);
			}
			else
			{
				HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnSlotSkillFail);
			}
		}
	}
	
	//가방 아이템
	public static void ReceiveInvenItem(String str)
	{
		string astring = (string)JsonReader.Deserialize(str);

		XmlDocument xdoc = new XmlDocument ();
		xdoc.XmlResolver = null;
		xdoc.LoadXml (astring.Trim ());
		int count = 0;
		int successcount = 0;
		
		if(xdoc != null)
		{
			XmlNodeList Roomnodelistonoff= xdoc.SelectNodes("server/onoff");
			foreach(XmlNode node in Roomnodelistonoff)
			{
				if(Convert.ToInt64(node["ret"].InnerText) == -6)
				{
					Debug.Log ("ret : " + node["ret"].InnerText);
					Debug.Log ("retmsg : " + node["retmsg"].InnerText);
					HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnServerOff);
					return;
				}
			}
			
			XmlNodeList Roomnodelistoverlap= xdoc.SelectNodes("server/overlap");
			foreach(XmlNode node in Roomnodelistoverlap)
			{
				if(Convert.ToInt64(node["ret"].InnerText) == -5)
				{
					HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnOverlapAccess);
					return;
				}
			}
			
			XmlNodeList nodelist= xdoc.SelectNodes("server/inven");
			
			//딕셔너리 초기화
			Mng.I.MeUserInfo.UserTable.InvenItemDic.Clear();
			
			// InvenItemDic was cleared first, so the inventory afterwards reflects only the
			// positive nodes of this reply.
			foreach(XmlNode node in nodelist)
			{
				if(Convert.ToInt64(node["ret"].InnerText) > 0)
				{
					//중요 아이템이 가지고 있는것
					PItem_Data item = new PItem_Data();
					item.slot     	= byte.Parse (node["slot"].InnerText);
					item.num        = short.Parse (node["num"].InnerText);
					if(item.num != -1)
					{
						// Empty-text guards let the reply leave count, prices, set, enchant values
						// and info blank; blank fields keep the value a new PItem_Data has. The
						// element itself must still exist, because a missing one yields null and
						// InnerText throws.
						if(!string.IsNullOrEmpty(node["count"].InnerText))
							item.count    	= short.Parse (node["count"].InnerText);

						// name has no guard; an empty name element stores an empty string.
						item.name       = node["name"].InnerText;
						
						if(!string.IsNullOrEmpty(node["coinprice"].InnerText))
							item.coinPrice  = int.Parse (node["coinprice"].InnerText);
						
						if(!string.IsNullOrEmpty(node["gemprice"].InnerText))
							item.gemPrice = int.Parse (node["gemprice"].InnerText);
						
						// set is parsed as a byte here: "1" gives true and "0" false, but a
						// negative value throws, unlike the short parse in the skill reader.
						if(!string.IsNullOrEmpty(node["set"].InnerText))
							item.isSet      = Convert.ToBoolean(byte.Parse(node["set"].InnerText));
						
						if(!string.IsNullOrEmpty(node["enchant"].InnerText))
							item.enchant    = byte.Parse (node["enchant"].InnerText);
						if(!string.IsNullOrEmpty(node["maxenchant"].InnerText))
							item.maxenchant = byte.Parse (node["maxenchant"].InnerText);

						// The attack text gates the whole attribute block. When it is non-empty,
						// base values are copied from AccData for num and all seven added values
						// are parsed, so defence through hp must then be numeric. When it is
						// empty, both attribute sets keep their defaults.
						if(!string.IsNullOrEmpty(node["attack"].InnerText))
						{
							item.attributes		.attack 	= Mng.I.StoreData.AccData[item.num].attributes		.attack;
							item.attributes		.defence 	= Mng.I.StoreData.AccData[item.num].attributes		.defence;
							item.attributes		.stamina 	= Mng.I.StoreData.AccData[item.num].attributes		.stamina;
							item.attributes		.range 		= Mng.I.StoreData.AccData[item.num].attributes		.range;
							item.attributes		.speed 		= Mng.I.StoreData.AccData[item.num].attributes		.speed;
							item.attributes		.jump 		= Mng.I.StoreData.AccData[item.num].attributes		.jump;
							item.attributes		.hp 		= Mng.I.StoreData.AccData[item.num].attributes		.hp;

							item.addition_attributes.attack 	= short.Parse(node["attack"].InnerText);
							item.addition_attributes.defence 	= short.Parse(node["defence"].InnerText);
							item.addition_attributes.stamina 	= short.Parse(node["stamina"].InnerText);
							item.addition_attributes.range 		= short.Parse(node["range"].InnerText);
							item.addition_attributes.speed 		= short.Parse(node["speed"].InnerText);
							item.addition_attributes.jump 		= short.Parse(node["jump"].InnerText);
							item.addition_attributes.hp 		= short.Parse(node["hp"].InnerText);
						}
						// Stone fields are read only for num from 5000 through 8999: 5000 and 8999
						// read them, and 9000 does not. They have no empty-text guard, so stonenum
						// must be numeric in that range.
						if(item.num >= 5000 && item.num < 9000)
						{
							item.stonenum 	= short.Parse(node["stonenum"].InnerText);
							item.stonename 	= node["stonename"].InnerText;
						}

						// info is read only when non-empty, so a blank info keeps the default of a
						// new item.
						if(!string.IsNullOrEmpty(node["info"].InnerText))
							item.info      = node["info"].InnerText;
					}
					//중요 아이템 딕셔너리에 넣어줌
					Mng.I.MeUserInfo.UserTable.InvenItemDic.Add (item.slot, item);
					
					count++;
				}
			}
			
			// For example, 10 inven nodes with one ret 0 give count 9 against 10, so Fail is
			// posted after the nine good items are already in the dictionary.
			successcount += nodelist.Count;
			
			if(successcount == count)
			{
				HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnInvenItemSuccess);
			}
			else
			{
				HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnInvenItemFail);
			}
		}
	}

	//슬롯 지금 현재 상태 얻어오기
	public static void ReceiveSlotInvenAll(String str)
	{
		// Applies slot accessory, slot skill and inventory data from one reply with the same
		// per-node rules as the three single readers, sharing one count and total across all
		// sections.
		string astring = (string)JsonReader.Deserialize(str);
		
		XmlDocument xdoc = new XmlDocument ();
		xdoc.XmlResolver = null;
		xdoc.LoadXml (astring.Trim ());
		int count = 0;
		int successcount = 0;
		
		if(xdoc != null)
		{
			XmlNodeList Roomnodelistonoff= xdoc.SelectNodes("server/onoff");
			foreach(XmlNode node in Roomnodelistonoff)
			{
				if(Convert.ToInt64(node["ret"].InnerText) == -6)
				{
					Debug.Log ("ret : " + node["ret"].InnerText);
					Debug.Log ("retmsg : " + node["retmsg"].InnerText);
					HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnServerOff);
					return;
				}
			}
			
			XmlNodeList Roomnodelistoverlap= xdoc.SelectNodes("server/overlap");
			foreach(XmlNode node in Roomnodelistoverlap)
			{
				if(Convert.ToInt64(node["ret"].InnerText) == -5)
				{
					HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnOverlapAccess);
					return;
				}
			}
			
			//방어구 슬롯
			XmlNodeList nodelistslotacc= xdoc.SelectNodes("server/slotacc");
			
			// Element names differ from the single readers: slotacc and slotskill here, while both
			// of those read server/slot.
			foreach(XmlNode node in nodelistslotacc)
			{
				if(Convert.ToInt64(node["ret"].InnerText) > 0)
				{
					//중요 아이템이 가지고 있는것
					Mng.I.MeUserInfo.UserTable.SlotAcc.num 			= short.Parse(node["num"].InnerText);
					// As in ReceiveSlotAcc, num -1 leaves all other SlotAcc fields unchanged.
					if(Mng.I.MeUserInfo.UserTable.SlotAcc.num != -1)
					{
						Mng.I.MeUserInfo.UserTable.SlotAcc.count 		= byte.Parse (node["count"].InnerText);
						Mng.I.MeUserInfo.UserTable.SlotAcc.name 		= node["name"].InnerText;
						Mng.I.MeUserInfo.UserTable.SlotAcc.coinPrice 	= int.Parse (node["coinprice"].InnerText);
						Mng.I.MeUserInfo.UserTable.SlotAcc.isSet 		= Convert.ToBoolean(short.Parse(node["set"].InnerText));
						Mng.I.MeUserInfo.UserTable.SlotAcc.enchant 		= byte.Parse (node["enchant"].InnerText);
						Mng.I.MeUserInfo.UserTable.SlotAcc.maxenchant 	= byte.Parse (node["maxenchant"].InnerText);
						
						Mng.I.MeUserInfo.UserTable.SlotAcc.attributes	.attack 	= Mng.I.StoreData.AccData[Mng.I.MeUserInfo.UserTable.SlotAcc.num].attributes		.attack;
						Mng.I.MeUserInfo.UserTable.SlotAcc.attributes	.defence 	= Mng.I.StoreData.AccData[Mng.I.MeUserInfo.UserTable.SlotAcc.num].attributes		.defence;
						Mng.I.MeUserInfo.UserTable.SlotAcc.attributes	.stamina 	= Mng.I.StoreData.AccData[Mng.I.MeUserInfo.UserTable.SlotAcc.num].attributes		.stamina;
						Mng.I.MeUserInfo.UserTable.SlotAcc.attributes	.range 		= Mng.I.StoreData.AccData[Mng.I.MeUserInfo.UserTable.SlotAcc.num].attributes		.range;
						Mng.I.MeUserInfo.UserTable.SlotAcc.attributes	.speed 		= Mng.I.StoreData.AccData[Mng.I.MeUserInfo.UserTable.SlotAcc.num].attributes		.speed;
						Mng.I.MeUserInfo.UserTable.SlotAcc.attributes	.jump 		= Mng.I.StoreData.AccData[Mng.I.MeUserInfo.UserTable.SlotAcc.num].attributes		.jump;
						Mng.I.MeUserInfo.UserTable.SlotAcc.attributes	.hp 		= Mng.I.StoreData.AccData[Mng.I.MeUserInfo.UserTable.SlotAcc.num].attributes		.hp;
						
						Mng.I.MeUserInfo.UserTable.SlotAcc.addition_attributes.attack 		= short.Parse(node["attack"].InnerText);
						Mng.I.MeUserInfo.UserTable.SlotAcc.addition_attributes.defence 		= short.Parse(node["defence"].InnerText);
						Mng.I.MeUserInfo.UserTable.SlotAcc.addition_attributes.stamina 	= short.Parse(node["stamina"].InnerText);
						Mng.I.MeUserInfo.UserTable.SlotAcc.addition_attributes.range 		= short.Parse(node["range"].InnerText);
						Mng.I.MeUserInfo.UserTable.SlotAcc.addition_attributes.speed 		= short.Parse(node["speed"].InnerText);
						Mng.I.MeUserInfo.UserTable.SlotAcc.addition_attributes.jump 		= short.Parse(node["jump"].InnerText);
						Mng.I.MeUserInfo.UserTable.SlotAcc.addition_attributes.hp 			= short.Parse(node["hp"].InnerText);
						
						//최대치가 아니면 인첸용 아이템이 필요하다.
						if(Mng.I.MeUserInfo.UserTable.SlotAcc.enchant != Mng.I.MeUserInfo.UserTable.SlotAcc.maxenchant)
						{
							// Read only when enchant differs from maxenchant; at full enchant the
							// earlier stone values stay in place.
							Mng.I.MeUserInfo.UserTable.SlotAcc.stonenum 	= short.Parse(node["stonenum"].InnerText);
							Mng.I.MeUserInfo.UserTable.SlotAcc.stonename 	= node["stonename"].InnerText;
						}
						
						Mng.I.MeUserInfo.UserTable.SlotAcc.info 		= node["info"].InnerText;
					}
					
					count++;
				}
			}
			
			// successcount now holds only the slotacc total; the later sections add their own
			// totals to it.
			successcount += nodelistslotacc.Count;
			
			XmlNodeList nodelistslotskill= xdoc.SelectNodes("server/slotskill");
			
			//딕셔너리 초기화
			Mng.I.MeUserInfo.UserTable.SlotSkillDic.Clear();
			
			// SlotSkillDic was cleared after the accessory section was applied, so a throw in this
			// loop leaves SlotAcc updated but the skill dictionary partly filled.
			foreach(XmlNode node in nodelistslotskill)
			{
				if(Convert.ToInt64(node["ret"].InnerText) > 0)
				{
					//중요 아이템이 가지고 있는것
					PItem_Data item = new PItem_Data();
					item.slot     	= byte.Parse (node["slot"].InnerText);
					item.num        = short.Parse (node["num"].InnerText);
					if(item.num != -1)
					{
						item.count    	= short.Parse (node["count"].InnerText);
						item.isSet   	= Convert.ToBoolean(short.Parse(node["set"].InnerText));
						item.name       = node["name"].InnerText;
						item.coinPrice  = int.Parse (node["coinprice"].InnerText);
						item.info       = node["info"].InnerText;
					}
					
					//중요 아이템 딕셔너리에 넣어줌
					Mng.I.MeUserInfo.UserTable.SlotSkillDic.Add (item.slot, item);
					
					count++;
				}
			}
			
			successcount += nodelistslotskill.Count;
			
			XmlNodeList nodelistinven= xdoc.SelectNodes("server/inven");
			
			//딕셔너리 초기화
			Mng.I.MeUserInfo.UserTable.InvenItemDic.Clear();
			
			// The inventory section runs last and clears InvenItemDic first, so an earlier
			// exception leaves the old inventory untouched.
			foreach(XmlNode node in nodelistinven)
			{
				if(Convert.ToInt64(node["ret"].InnerText) > 0)
				{
					//중요 아이템이 가지고 있는것
					PItem_Data item = new PItem_Data();
					item.slot     	= byte.Parse (node["slot"].InnerText);

					item.num        = short.Parse (node["num"].InnerText);
					if(item.num != -1)
					{
						if(!string.IsNullOrEmpty(node["count"].InnerText))
							item.count    	= short.Parse (node["count"].InnerText);
						
						item.name       = node["name"].InnerText;
						
						if(!string.IsNullOrEmpty(node["coinprice"].InnerText))
							item.coinPrice  = int.Parse (node["coinprice"].InnerText);
						
						if(!string.IsNullOrEmpty(node["gemprice"].InnerText))
							item.gemPrice = int.Parse (node["gemprice"].InnerText);
						
						if(!string.IsNullOrEmpty(node["set"].InnerText))
							item.isSet      = Convert.ToBoolean(byte.Parse(node["set"].InnerText));
						
						if(!string.IsNullOrEmpty(node["enchant"].InnerText))
							item.enchant    = byte.Parse (node["enchant"].InnerText);
						if(!string.IsNullOrEmpty(node["maxenchant"].InnerText))
							item.maxenchant = byte.Parse (node["maxenchant"].InnerText);
						
						if(!string.IsNullOrEmpty(node["attack"].InnerText))
						{
							item.attributes		.attack 	= Mng.I.StoreData.AccData[item.num].attributes		.attack;
							item.attributes		.defence 	= Mng.I.StoreData.AccData[item.num].attributes		.defence;
							item.attributes		.stamina 	= Mng.I.StoreData.AccData[item.num].attributes		.stamina;
							item.attributes		.range 		= Mng.I.StoreData.AccData[item.num].attributes		.range;
							item.attributes		.speed 		= Mng.I.StoreData.AccData[item.num].attributes		.speed;
							item.attributes		.jump 		= Mng.I.StoreData.AccData[item.num].attributes		.jump;
							item.attributes		.hp 		= Mng.I.StoreData.AccData[item.num].attributes		.hp;
							
							item.addition_attributes.attack 	= short.Parse(node["attack"].InnerText);
							item.addition_attributes.defence 	= short.Parse(node["defence"].InnerText);
							item.addition_attributes.stamina 	= short.Parse(node["stamina"].InnerText);
							item.addition_attributes.range 		= short.Parse(node["range"].InnerText);
							item.addition_attributes.speed 		= short.Parse(node["speed"].InnerText);
							item.addition_attributes.jump 		= short.Parse(node["jump"].InnerText);
							item.addition_attributes.hp 		= short.Parse(node["hp"].InnerText);
						}
						// Same num range rule as ReceiveInvenItem: stone fields are read only for
						// 5000 through 8999.
						if(item.num >= 5000 && item.num < 9000)
						{
							item.stonenum 	= short.Parse(node["stonenum"].InnerText);
							item.stonename 	= node["stonename"].InnerText;
						}
						
						if(!string.IsNullOrEmpty(node["info"].InnerText))
							item.info      = node["info"].InnerText;
					}
					//중요 아이템 딕셔너리에 넣어줌
					Mng.I.MeUserInfo.UserTable.InvenItemDic.Add (item.slot, item);
					
					count++;
				}
			}
			
			successcount += nodelistinven.Count;
			
			// With 1 slotacc, 3 slotskill and 10 inven nodes the total is 14. If one inventory
			// node has ret 0, count is 13 and Fail is posted, even though every positive node in
			// all three sections has already been written to the table.
			if(successcount == count)
			{
				HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnSlotInvenAllSuccess);
			}
			else
			{
				HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnSlotInvenAllFail);
			}
		}
	}

	//슬롯 미션 현재 상태 얻어오기
	public static void ReceiveMission(String str)
	{
		string astring = (string)JsonReader.Deserialize(str);
		XmlDocument xdoc = new XmlDocument ();
		xdoc.XmlResolver = null;
		xdoc.LoadXml (astring.Trim ());
		int count = 0;
		int successcount = 0;
		
		if(xdoc != null)
		{
			XmlNodeList Roomnodelistonoff= xdoc.SelectNodes("server/onoff");
			foreach(XmlNode node in Roomnodelistonoff)
			{
				if(Convert.ToInt64(node["ret"].InnerText) == -6)
				{
					Debug.Log ("ret : " + node["ret"].InnerText);
					Debug.Log ("retmsg : " + node["retmsg"].InnerText);
					HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnServerOff);
					return;
				}
			}
			
			XmlNodeList Roomnodelistoverlap= xdoc.SelectNodes("server/overlap");
			foreach(XmlNode node in Roomnodelistoverlap)
			{
				if(Convert.ToInt64(node["ret"].InnerText) == -5)
				{
					HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnOverlapAccess);
					return;
				}
			}
			
			XmlNodeList nodelist= xdoc.SelectNodes("server/mission");
			
			// MissionData is emptied first, so missions missing from this reply are dropped and a
			// mid-loop throw leaves only the missions added so far.
			Mng.I.MeUserInfo.UserTable.MissionData.Clear();
			
			foreach(XmlNode node in nodelist)
			{
				if(Convert.ToInt64(node["ret"].InnerText) > 0)
				{
					PMission_Data data = new PMission_Data();
					
					// num is the MissionData key, so two positive nodes with the same num make Add
					// throw.
					data.num           	= short.Parse (node["num"].InnerText);
					data.category        = node["category"].InnerText;
					data.location        = node["location"].InnerText;
					data.condition       = node["condition"].InnerText;
					// count, maxcount, gemreward and complete are parsed as int with no empty-text
					// guard, so each element must hold a number.
					data.count    		= int.Parse (node["count"].InnerText);
					data.maxcount    	= int.Parse (node["maxcount"].InnerText);
					data.gemreward    	= int.Parse (node["gemreward"].InnerText);
					data.keyword    	= node["keyword"].InnerText;
					data.complete    	= int.Parse (node["complete"].InnerText);
					
					Mng.I.MeUserInfo.UserTable.MissionData.Add (data.num, data);
					
					// Here successcount tallies applied nodes and count takes the total, the
					// reverse of the other methods; the equality test gives the same outcome.
					successcount++;
				}
			}
			
			count += nodelist.Count;
			
			// No mission nodes at all gives 0 == 0, so success is posted with an empty
			// MissionData.
			if(successcount == count)
			{
				HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnMissionSuccess);
			}
			else
			{
				HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnMissionFail);
			}
		}
	}

	#endregion
}
