/*
 * Turns server replies about notices, stored mail, claimed items and a chosen opponent into client
 * state. Every handler follows one path: the JSON-decoded text is loaded as XML, onoff rows are
 * scanned for ret -6, then overlap rows for ret -5, and only after both checks are the
 * server/alrimee, server/storage, server/info or server/inven rows read. Accepted rows overwrite
 * MailAlrimeeList, MailStorageList, InvenItemDic, the wallet fields or the Ai record on the shared
 * Mng.I.MeUserInfo.UserTable. Then a pair of numeric codes tells, through HEtcMng.I, whether every
 * row was accepted. ReceiveMailReceive and ReceiveMailAlrimeeOtherSelect also read store tables on
 * Mng.I, so those tables must be filled before these replies arrive.
 */
using System;
using UnityEngine;
using System.Xml;
using GameCommon;

using JsonFx.Json;

/// <summary>
/// Static handlers for mailbox replies. Each one parses the XML body, stops on maintenance or
/// duplicate login, and rebuilds the matching part of UserTable. It then reports a success or
/// failure code through HEtcMng.
/// </summary>
public class PMailboxResponse : MonoBehaviour 
{
    // 알림이   Import
	public static void ReceiveMailAlrimeeImport(string str)
	{
		// The reply is a JSON string whose value is an XML document, so it is decoded from JSON
		// first and then loaded as XML.
		string recv_body =  (string) JsonReader.Deserialize( str );
        // The cast above throws if the decoded JSON value is not a string, and a null value would
        // make the Trim call below throw, so the reply must be a JSON string literal.
        System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
        // With no resolver, loading never fetches an external DTD or entity that the reply might
        // point to.
        xmlDoc.XmlResolver = null;
        // Trim removes whitespace that would otherwise sit before an XML declaration and make
        // LoadXml fail; malformed XML still throws XmlException here, before any state is touched
        // or any message is sent.
        xmlDoc.LoadXml(recv_body.Trim());
        
        // The counters work as a pair: this one counts every alrimee row in the reply, and the
        // next counts only the rows that were accepted and stored.
        int checkTotalAlrimeeDataCount = 0;
        int checkAlrimeeDataCount = 0;
        
        if(xmlDoc != null )
        {
        	
        	// The maintenance check (ret -6, message 27) runs before the duplicate-login check
        	// (ret -5, message 26), so maintenance wins when a reply carries both. Both return
        	// before the mailbox list is cleared, so the list keeps its earlier contents.
        	XmlNodeList onoffNodeList = xmlDoc.SelectNodes("server/onoff");
                       
            foreach (XmlNode node in onoffNodeList)
            {
                // Convert.ToInt64 parses the text with the current culture; an empty or
                // non-numeric ret throws instead of counting as zero. Onoff rows with any other
                // ret are skipped and the loop moves on.
                if(Convert.ToInt64(node["ret"].InnerText) == -6)
                {
                    // retmsg is read only for logging, yet a missing retmsg element would throw
                    // here before code 27 is sent.
                    Debug.Log("ret : " + node["ret"].InnerText);
                    Debug.Log("retmsg : " + node["retmsg"].InnerText);
                    // The number is cast straight to PGameNetworkingMessage; what it means is
                    // decided by whoever receives the message, not here.
                    HEtcMng.I.SendResponseMessage((PGameNetworkingMessage)27);				
                    return;
                }
            }
        	// Overlap rows are looked at only when no onoff row carried -6.
        	XmlNodeList overlapNodeList = xmlDoc.SelectNodes("server/overlap");
                       
            foreach (XmlNode node in overlapNodeList)
            {
                // Only the exact value -5 stops processing; an overlap row with any other ret is
                // ignored.
                if(Convert.ToInt64(node["ret"].InnerText) == -5)
                {					
					HEtcMng.I.SendResponseMessage((PGameNetworkingMessage)26);				
					return;
                }
			}
			
			// The path is relative to the document node, so it matches only alrimee elements
			// directly under a root element named server. A reply with any other root matches
			// nothing and ends as an empty list with code 200.
			XmlNodeList nodeList = xmlDoc.SelectNodes("server/alrimee");
			
            // The list is emptied only after both checks pass, so it holds just the rows from this
            // reply. A row with ret of zero or less is left out, but it still counts toward the
            // total below.
            Mng.I.MeUserInfo.UserTable.MailAlrimeeList.Clear();

                       
            // Rows are visited in document order, which is also the order in which keys are handed
            // out.
            foreach (XmlNode node in nodeList)
            {
                // Every child element read below must be present. A missing element makes the
                // indexer return null and the read throws. Nothing here catches that, and no
                // response message is sent.
                if(Convert.ToInt64(node["ret"].InnerText) > 0)
                {
                    // A fresh object for each row keeps list entries from sharing one instance.
                    PMailbox_Data mailData = new PMailbox_Data();          

                    // user and who must fit in a long and character in a short; text out of range
                    // throws OverflowException.
                    mailData.user 		= long.Parse(node["user"].InnerText);  
                    // msg is stored as raw text, so an empty element gives an empty string rather
                    // than null.
                    mailData.msg 			= node["msg"].InnerText;
                    mailData.who 		= long.Parse(node["who"].InnerText);
					mailData.character 	= short.Parse(node["character"].InnerText);
					// DateTime.Parse uses the device's current culture, so the server's date text
					// must be in a form that culture accepts.
					mailData.date 		= DateTime.Parse(node["date"].InnerText); 
					// read arrives as a byte. 0 becomes false and any value from 1 to 255 becomes
					// true. Text outside 0..255 throws.
					mailData.read 		= Convert.ToBoolean(byte.Parse(node["read"].InnerText));
					       
					// Notices are keyed by a running count over accepted rows only. For example,
					// rows with ret 1, 0, 1 get keys 0 and 1.
					Mng.I.MeUserInfo.UserTable.MailAlrimeeList.Add(checkAlrimeeDataCount,mailData);
                    
                    // The counter moves only after Add returns, so it equals the number of stored
                    // entries and is also the key for the next accepted row.
                    checkAlrimeeDataCount++;
                }
            }
            // Success needs every alrimee row to have ret above zero. With the example above,
            // total 3 against 2 accepted sends 201. A reply with no rows sends 200 and leaves an
            // empty list.
            checkTotalAlrimeeDataCount += nodeList.Count;
			
			// Only counts are compared, so the result says whether any row was rejected, not which
			// one.
			if(checkTotalAlrimeeDataCount == checkAlrimeeDataCount)
			{
				HEtcMng.I.SendResponseMessage((PGameNetworkingMessage)200);
			}
			else
			{
				HEtcMng.I.SendResponseMessage((PGameNetworkingMessage)201);
			}
			    
        }    	
	}
	
	// 스토리지 저장     
	public static void ReceiveMailStorageImport(string str)
	{
		// Decoding and loading follow the same steps as the alrimee import and throw on the same
		// bad input.
		string recv_body =  (string) JsonReader.Deserialize( str );
        System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(recv_body.Trim());                
        // Same pairing as before: every storage row against the rows that were stored.
        int checkTotalStorageDataCount = 0;
        int checkStorageDataCount = 0;
               
        if( xmlDoc != null )
        {		
        	        	
        	// The early exits and their order match the alrimee import: -6 on onoff gives 27, then
        	// -5 on overlap gives 26, and the storage list is left untouched.
        	XmlNodeList onoffNodeList = xmlDoc.SelectNodes("server/onoff");
                       
            foreach (XmlNode node in onoffNodeList)
            {
                 if(Convert.ToInt64(node["ret"].InnerText) == -6)
                {
                    Debug.Log("ret : " + node["ret"].InnerText);
                    Debug.Log("retmsg : " + node["retmsg"].InnerText);
                    HEtcMng.I.SendResponseMessage((PGameNetworkingMessage)27);				
                    return;
                }
            }
        	XmlNodeList overlapNodeList = xmlDoc.SelectNodes("server/overlap");
                       
            foreach (XmlNode node in overlapNodeList)
            {
                if(Convert.ToInt64(node["ret"].InnerText) == -5)
                {					
					HEtcMng.I.SendResponseMessage((PGameNetworkingMessage)26);				
					return;
                }
			}
			
			// Only storage elements directly under the server root are read.
			XmlNodeList nodeList = xmlDoc.SelectNodes("server/storage");
			
            // Storage entries are keyed by the server's index, not by arrival order.
            Mng.I.MeUserInfo.UserTable.MailStorageList.Clear();

                       
            foreach (XmlNode node in nodeList)
            {
                // Rows with ret of zero or less are skipped whole, so none of their other fields
                // need to be valid.
                if(Convert.ToInt64(node["ret"].InnerText) > 0)
                {
                    // The item, itemcnt, coin and gem arrays are written at positions 0 to 5
                    // below, so each object must come with arrays of at least six elements or the
                    // writes throw IndexOutOfRangeException.
                    PMailbox_Data mailData = new PMailbox_Data();          

                    // index becomes the list key further down, so two accepted rows with the same
                    // index would land on one key.
                    mailData.index 		= long.Parse(node["index"].InnerText);
                    mailData.user 		= long.Parse(node["user"].InnerText);  
                    mailData.msg 			= node["msg"].InnerText;
                    mailData.who 		= long.Parse(node["who"].InnerText);
					mailData.date 		= DateTime.Parse(node["date"].InnerText);
					// Each mail carries six fixed item, count, coin and gem slots. All 24 elements
					// plus ticket must be present in every accepted row.
					mailData.item[0] 	= short.Parse(node["item1"].InnerText);
					mailData.item[1] 	= short.Parse(node["item2"].InnerText);
					mailData.item[2] 	= short.Parse(node["item3"].InnerText);
					mailData.item[3] 	= short.Parse(node["item4"].InnerText);
					mailData.item[4] 	= short.Parse(node["item5"].InnerText);
					mailData.item[5] 	= short.Parse(node["item6"].InnerText);
					// Counts fill a parallel array in which each count shares a position with its
					// item: item3 goes to item[2] and item3cnt to itemcnt[2].
					mailData.itemcnt[0] 	= short.Parse(node["item1cnt"].InnerText);
					mailData.itemcnt[1] 	= short.Parse(node["item2cnt"].InnerText);
					mailData.itemcnt[2] 	= short.Parse(node["item3cnt"].InnerText);
					mailData.itemcnt[3] 	= short.Parse(node["item4cnt"].InnerText);
					mailData.itemcnt[4] 	= short.Parse(node["item5cnt"].InnerText);
					mailData.itemcnt[5] 	= short.Parse(node["item6cnt"].InnerText);
					// Coin and gem slots parse as int, so they take larger values than the short
					// item and count slots.
					mailData.coin[0] 	= int.Parse(node["coin1"].InnerText);
					mailData.coin[1] 	= int.Parse(node["coin2"].InnerText);
					mailData.coin[2] 	= int.Parse(node["coin3"].InnerText);
					mailData.coin[3] 	= int.Parse(node["coin4"].InnerText);
					mailData.coin[4] 	= int.Parse(node["coin5"].InnerText);
					mailData.coin[5] 	= int.Parse(node["coin6"].InnerText);
					mailData.gem[0] 	= int.Parse(node["gem1"].InnerText);
					mailData.gem[1] 	= int.Parse(node["gem2"].InnerText);
					mailData.gem[2] 	= int.Parse(node["gem3"].InnerText);
					mailData.gem[3] 	= int.Parse(node["gem4"].InnerText);
					mailData.gem[4] 	= int.Parse(node["gem5"].InnerText);
					mailData.gem[5] 	= int.Parse(node["gem6"].InnerText);
					// ticket is a single short, not a per-slot array.
					mailData.ticket 	= short.Parse(node["ticket"].InnerText);
					
					
					mailData.read 		= Convert.ToBoolean(byte.Parse(node["read"].InnerText));
					       
					// Entries are stored under the server's index, so keys can have gaps, such as
					// 7 and 12, unlike the 0-based running keys of the notice list.
					Mng.I.MeUserInfo.UserTable.MailStorageList.Add(mailData.index,mailData);
                    
                    checkStorageDataCount++;
                }
            }
            // A single row with ret of zero or less turns the result into 204, even though the
            // accepted rows stay in the list.
            checkTotalStorageDataCount += nodeList.Count;
			
			// A reply with no storage rows passes with 203 and leaves the storage list empty.
			if(checkTotalStorageDataCount == checkStorageDataCount)
			{
				HEtcMng.I.SendResponseMessage((PGameNetworkingMessage)203);
			}
			else
			{
				HEtcMng.I.SendResponseMessage((PGameNetworkingMessage)204);
			}
			    
        }
	}
	
	// 스토리지 저장     
	public static void ReceiveMailStorageUpdate(string str)
	{
		// Parsing matches ReceiveMailStorageImport; only the response codes differ, with 206 for
		// success and 207 for failure.
		string recv_body =  (string) JsonReader.Deserialize( str );
        System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(recv_body.Trim());                
        int checkTotalStorageDataCount = 0;
        int checkStorageDataCount = 0;
               
        if( xmlDoc != null )
        {		
        				
			// The onoff and overlap checks again come first and return before the storage list is
			// cleared.
			XmlNodeList onoffNodeList = xmlDoc.SelectNodes("server/onoff");
                       
            foreach (XmlNode node in onoffNodeList)
            {
                if(Convert.ToInt64(node["ret"].InnerText) == -6)
                {
                    Debug.Log("ret : " + node["ret"].InnerText);
                    Debug.Log("retmsg : " + node["retmsg"].InnerText);
                    HEtcMng.I.SendResponseMessage((PGameNetworkingMessage)27);				
                    return;
                }
            }
        	XmlNodeList overlapNodeList = xmlDoc.SelectNodes("server/overlap");
                       
            foreach (XmlNode node in overlapNodeList)
            {
                if(Convert.ToInt64(node["ret"].InnerText) == -5)
                {					
					HEtcMng.I.SendResponseMessage((PGameNetworkingMessage)26);				
					return;
                }
			}
			
			XmlNodeList nodeList = xmlDoc.SelectNodes("server/storage");
			
            // The list is cleared, not merged, so the reply must carry the whole storage; mail
            // missing from the reply disappears on the client.
            Mng.I.MeUserInfo.UserTable.MailStorageList.Clear();

                       
            foreach (XmlNode node in nodeList)
            {
                // The acceptance rule matches the import: a row is accepted only when its ret is
                // above zero.
                if(Convert.ToInt64(node["ret"].InnerText) > 0)
                {
                    PMailbox_Data mailData = new PMailbox_Data();          

                    // Each accepted row needs every field read below, the six-slot groups
                    // included, just as in the import.
                    mailData.index 		= long.Parse(node["index"].InnerText);
                    mailData.user 		= long.Parse(node["user"].InnerText);  
                    mailData.msg 			= node["msg"].InnerText;
                    mailData.who 		= long.Parse(node["who"].InnerText);
					mailData.date 		= DateTime.Parse(node["date"].InnerText);
					mailData.item[0] 	= short.Parse(node["item1"].InnerText);
					mailData.item[1] 	= short.Parse(node["item2"].InnerText);
					mailData.item[2] 	= short.Parse(node["item3"].InnerText);
					mailData.item[3] 	= short.Parse(node["item4"].InnerText);
					mailData.item[4] 	= short.Parse(node["item5"].InnerText);
					mailData.item[5] 	= short.Parse(node["item6"].InnerText);
					mailData.itemcnt[0] 	= short.Parse(node["item1cnt"].InnerText);
					mailData.itemcnt[1] 	= short.Parse(node["item2cnt"].InnerText);
					mailData.itemcnt[2] 	= short.Parse(node["item3cnt"].InnerText);
					mailData.itemcnt[3] 	= short.Parse(node["item4cnt"].InnerText);
					mailData.itemcnt[4] 	= short.Parse(node["item5cnt"].InnerText);
					mailData.itemcnt[5] 	= short.Parse(node["item6cnt"].InnerText);
					mailData.coin[0] 	= int.Parse(node["coin1"].InnerText);
					mailData.coin[1] 	= int.Parse(node["coin2"].InnerText);
					mailData.coin[2] 	= int.Parse(node["coin3"].InnerText);
					mailData.coin[3] 	= int.Parse(node["coin4"].InnerText);
					mailData.coin[4] 	= int.Parse(node["coin5"].InnerText);
					mailData.coin[5] 	= int.Parse(node["coin6"].InnerText);
					mailData.gem[0] 	= int.Parse(node["gem1"].InnerText);
					mailData.gem[1] 	= int.Parse(node["gem2"].InnerText);
					mailData.gem[2] 	= int.Parse(node["gem3"].InnerText);
					mailData.gem[3] 	= int.Parse(node["gem4"].InnerText);
					mailData.gem[4] 	= int.Parse(node["gem5"].InnerText);
					mailData.gem[5] 	= int.Parse(node["gem6"].InnerText);
					mailData.ticket 	= short.Parse(node["ticket"].InnerText);
					
					
					mailData.read 		= Convert.ToBoolean(byte.Parse(node["read"].InnerText));
					       
					// Keyed by the server index, as in the import.
					Mng.I.MeUserInfo.UserTable.MailStorageList.Add(mailData.index,mailData);
                    
                    checkStorageDataCount++;
                }
            }
            checkTotalStorageDataCount += nodeList.Count;
			
			// 206 is sent when no row was rejected, an empty reply included; otherwise 207 is
			// sent, and the accepted rows stay stored.
			if(checkTotalStorageDataCount == checkStorageDataCount)
			{
				HEtcMng.I.SendResponseMessage((PGameNetworkingMessage)206);
			}
			else
			{
				HEtcMng.I.SendResponseMessage((PGameNetworkingMessage)207);
			}
			    
        }
    }
        
    // 아이템획득
	public static void ReceiveMailReceive(string str)
	{
		// Same decoding steps as the other handlers.
		string recv_body =  (string) JsonReader.Deserialize( str );
        System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(recv_body.Trim());
        
        // Info rows and inven rows get separate counter pairs, and both pairs must match for
        // success.
        int checkTotalInfoDataCount = 0;
        int checkInfoDataCount = 0;
        
        int checkTotalInvenDataCount = 0;
        int checkInvenDataCount = 0;
        // Holds the ret of the last info row seen. It stays -1 when there is no info row.
        long resultVal = -1;
        
        if(xmlDoc != null )
        {
        	
        	// The early exits come before any wallet or inventory write.
        	XmlNodeList onoffNodeList = xmlDoc.SelectNodes("server/onoff");
                       
            foreach (XmlNode node in onoffNodeList)
            {
                if(Convert.ToInt64(node["ret"].InnerText) == -6)
                {
                    Debug.Log("ret : " + node["ret"].InnerText);
                    Debug.Log("retmsg : " + node["retmsg"].InnerText);
                    HEtcMng.I.SendResponseMessage((PGameNetworkingMessage)27);				
                    return;
                }
            }
        	XmlNodeList overlapNodeList = xmlDoc.SelectNodes("server/overlap");
                       
            foreach (XmlNode node in overlapNodeList)
            {
                if(Convert.ToInt64(node["ret"].InnerText) == -5)
                {					
					HEtcMng.I.SendResponseMessage((PGameNetworkingMessage)26);				
					return;
                }
			}
			
			// If several info rows are accepted, each one overwrites the wallet fields, so the
			// last accepted row wins.
			XmlNodeList nodeList = xmlDoc.SelectNodes("server/info");
                       
            foreach (XmlNode node in nodeList)
            {
                // resultVal is set before the check, so a rejected row updates it too; with rows
                // whose ret is 1 and then -3, it ends as -3 and later selects 212.
                resultVal = Convert.ToInt64(node["ret"].InnerText);
            	
                if(resultVal > 0)
                {
                    // Wallet values are written as each info row arrives. They remain set even if
                    // a later inven row fails and a failure code is sent.
                    Mng.I.MeUserInfo.UserTable.coin	= int.Parse(node["coin"].InnerText);
                    Mng.I.MeUserInfo.UserTable.gem		= int.Parse(node["gem"].InnerText);
					Mng.I.MeUserInfo.UserTable.ticket	= short.Parse(node["ticket"].InnerText);

					Mng.I.MeUserInfo.UserTable.tickettime	= long.Parse(node["tickettime"].InnerText);
					
					
                    checkInfoDataCount++;
                }	
                else
                {
                	
                }
            }
            checkTotalInfoDataCount += nodeList.Count;

        	// The inventory is read whether or not the info rows were accepted, so a rejected info
        	// row still lets the inventory be replaced.
        	XmlNodeList invenNodeList = xmlDoc.SelectNodes("server/inven");
			
            // The inventory is rebuilt from scratch and keyed by slot.
            Mng.I.MeUserInfo.UserTable.InvenItemDic.Clear();

                       
            foreach (XmlNode node in invenNodeList)
            {
                if(Convert.ToInt64(node["ret"].InnerText) > 0)
                {
                    PItem_Data PItemData = new PItem_Data();          

                    // slot must parse as a value from 0 to 255 and becomes the dictionary key
                    // further down.
                    PItemData.slot = byte.Parse(node["slot"].InnerText);
                    // num is read first because it decides whether the remaining fields are read
                    // at all.
                    PItemData.num = short.Parse(node["num"].InnerText);
                    
                    // A num of -1 marks an empty slot. It is still stored, but with only slot and
                    // num filled in.
                    if(PItemData.num != -1)
                    {
						// Optional fields are parsed only when they have text. Empty ones keep the
						// PItem_Data defaults, but each element must still exist.
						if(!string.IsNullOrEmpty(node["count"].InnerText)) { PItemData.count = short.Parse(node["count"].InnerText); }

	                    // name is copied without a check, so an empty element gives an empty name.
	                    PItemData.name = node["name"].InnerText; 
						
						// coinprice and gemprice parse as int, while set, enchant and maxenchant
						// parse as byte.
						if(!string.IsNullOrEmpty(node["coinprice"].InnerText)) { PItemData.coinPrice = int.Parse(node["coinprice"].InnerText); }
						if(!string.IsNullOrEmpty(node["gemprice"].InnerText)) { PItemData.gemPrice = int.Parse(node["gemprice"].InnerText); }
						// set is a byte flag: 0 gives false, and any other value up to 255 gives
						// true.
						if(!string.IsNullOrEmpty(node["set"].InnerText)) { PItemData.isSet = Convert.ToBoolean(byte.Parse(node["set"].InnerText)); }
						if(!string.IsNullOrEmpty(node["enchant"].InnerText)) { PItemData.enchant = byte.Parse(node["enchant"].InnerText); }
						
						if(!string.IsNullOrEmpty(node["maxenchant"].InnerText)) { PItemData.maxenchant = byte.Parse(node["maxenchant"].InnerText); }
						
						// The presence of attack decides whether stats are read. When it is there,
						// all seven extra-stat elements are required. Base stats are copied from
						// the store's accessory table entry for num.
						if(!string.IsNullOrEmpty(node["attack"].InnerText))
						{
							// num indexes the store's AccData, so that table must already hold an
							// entry at num, or this read fails.
							PItemData.attributes.attack	= Mng.I.StoreData.AccData[PItemData.num].attributes.attack;	
							PItemData.attributes.defence	= Mng.I.StoreData.AccData[PItemData.num].attributes.defence;
							PItemData.attributes.stamina	= Mng.I.StoreData.AccData[PItemData.num].attributes.stamina;	
							PItemData.attributes.range	= Mng.I.StoreData.AccData[PItemData.num].attributes.range;
							PItemData.attributes.speed	= Mng.I.StoreData.AccData[PItemData.num].attributes.speed;
							PItemData.attributes.jump	= Mng.I.StoreData.AccData[PItemData.num].attributes.jump;
							PItemData.attributes.hp		= Mng.I.StoreData.AccData[PItemData.num].attributes.hp;
							
							
							// Extra stats come straight from the row and are kept apart from the
							// base stats above; an attack of 4 here leaves the base attack copied
							// from AccData unchanged.
							PItemData.addition_attributes.attack	= short.Parse(node["attack"].InnerText);
							PItemData.addition_attributes.defence	= short.Parse(node["defence"].InnerText);
							PItemData.addition_attributes.stamina	= short.Parse(node["stamina"].InnerText);
							PItemData.addition_attributes.range	= short.Parse(node["range"].InnerText);
							PItemData.addition_attributes.speed	= short.Parse(node["speed"].InnerText);
							PItemData.addition_attributes.jump	= short.Parse(node["jump"].InnerText);
							PItemData.addition_attributes.hp		= short.Parse(node["hp"].InnerText);							
						}
						
						if(!string.IsNullOrEmpty(node["info"].InnerText))
						{
							// When the element is empty, info keeps the PItem_Data default.
							PItemData.info = node["info"].InnerText;
						}
					}
					
					         
					// Keyed by slot, so two accepted rows with the same slot would land on one
					// key.
					Mng.I.MeUserInfo.UserTable.InvenItemDic.Add(PItemData.slot,PItemData);

                    checkInvenDataCount++;
                }
                else
                {
                	
                }
            }
            checkTotalInvenDataCount += invenNodeList.Count;
            
			// Success (209) needs every info row and every inven row to have ret above zero.
			if(checkTotalInfoDataCount == checkInfoDataCount && checkTotalInvenDataCount == checkInvenDataCount)
			{
				// A reply with neither info nor inven rows also sends 209, because both pairs are
				// 0 and 0.
				HEtcMng.I.SendResponseMessage((PGameNetworkingMessage)209);
			}
			else
			{
				// ret -3 on the last info row picks 212. Any other failure, including having no
				// info row, sends 210.
				if(resultVal == -3)
				{
					HEtcMng.I.SendResponseMessage((PGameNetworkingMessage)212);
				}
				else
				{
					HEtcMng.I.SendResponseMessage((PGameNetworkingMessage)210);
				}
			}
			    
        }	
	}
	
	// 알림이상대선택
	public static void ReceiveMailAlrimeeOtherSelect(string str)
	{
		// Decoded and loaded like the other replies.
		string recv_body =  (string) JsonReader.Deserialize( str );
        System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(recv_body.Trim());                
        // These counters track info rows: every info row against the ones that were accepted.
        int checkTotalStorageDataCount = 0;
        int checkStorageDataCount = 0;
               
        if( xmlDoc != null )
        {		
        	        	
			XmlNodeList onoffNodeList = xmlDoc.SelectNodes("server/onoff");
                       
            foreach (XmlNode node in onoffNodeList)
            {
                if(Convert.ToInt64(node["ret"].InnerText) == -6)
                {
                    Debug.Log("ret : " + node["ret"].InnerText);
                    Debug.Log("retmsg : " + node["retmsg"].InnerText);
                    HEtcMng.I.SendResponseMessage((PGameNetworkingMessage)27);				
                    return;
                }
            }
        	XmlNodeList overlapNodeList = xmlDoc.SelectNodes("server/overlap");
                       
            foreach (XmlNode node in overlapNodeList)
            {
                if(Convert.ToInt64(node["ret"].InnerText) == -5)
                {					
					HEtcMng.I.SendResponseMessage((PGameNetworkingMessage)26);				
					return;
                }
			}
			
			// Nothing is cleared before the loop, so Ai keeps its earlier values unless an
			// accepted info row overwrites them, and a reply with no info row still sends 213.
			XmlNodeList nodeList = xmlDoc.SelectNodes("server/info");
			

                       
            foreach (XmlNode node in nodeList)
            {
                // Each accepted row overwrites Ai, so when several rows are accepted, the last one
                // wins.
                if(Convert.ToInt64(node["ret"].InnerText) > 0)
                {                      
                	// fbid, charactername, accname and nick are copied as raw text.
                	Mng.I.MeUserInfo.UserTable.Ai.fbid 			= node["fbid"].InnerText;
					Mng.I.MeUserInfo.UserTable.Ai.index 			= long.Parse(node["index"].InnerText);  
					Mng.I.MeUserInfo.UserTable.Ai.character		= short.Parse(node["character"].InnerText);
					Mng.I.MeUserInfo.UserTable.Ai.charactername 	= node["charactername"].InnerText;
					// level must parse as a byte and is used below to pick the level table row.
					Mng.I.MeUserInfo.UserTable.Ai.level 			= byte.Parse(node["level"].InnerText); 
					// acc is a short, so it can hold the -1 sentinel checked further down.
					Mng.I.MeUserInfo.UserTable.Ai.acc   			= short.Parse(node["acc"].InnerText);
					Mng.I.MeUserInfo.UserTable.Ai.accname 		= node["accname"].InnerText;
					Mng.I.MeUserInfo.UserTable.Ai.enchant 		= byte.Parse(node["enchant"].InnerText);
					
					
					// Base stats come from the level table row that matches both level and base
					// character number. The loop does not stop, so the last match wins. With no
					// match, the base stats keep whatever Ai held before.
					foreach(PCharacter_Data characterInfo in Mng.I.StoreData.CharacterLevelData)
					{
						// The character number is passed as text to CalcBaseCharNum, and the
						// result is compared with the row's num; the call runs for every row
						// scanned.
						if(characterInfo.level == Mng.I.MeUserInfo.UserTable.Ai.level && characterInfo.num == HEtcMng.I.CalcBaseCharNum(Mng.I.MeUserInfo.UserTable.Ai.character.ToString()))
						{
							// Base attributes are copied field by field from the matching row.
							Mng.I.MeUserInfo.UserTable.Ai.attributes.attack	= characterInfo.attributes.attack;	
							Mng.I.MeUserInfo.UserTable.Ai.attributes.defence	= characterInfo.attributes.defence;
							Mng.I.MeUserInfo.UserTable.Ai.attributes.stamina	= characterInfo.attributes.stamina;	
							Mng.I.MeUserInfo.UserTable.Ai.attributes.range	= characterInfo.attributes.range;
							Mng.I.MeUserInfo.UserTable.Ai.attributes.speed	= characterInfo.attributes.speed;
							Mng.I.MeUserInfo.UserTable.Ai.attributes.jump		= characterInfo.attributes.jump;
							Mng.I.MeUserInfo.UserTable.Ai.attributes.hp		= characterInfo.attributes.hp;
						}
					}
					
					
					// Each extra stat is the server's add value plus the skin's bonus for the
					// character. For example, addattack 5 with a skin attack of 3 gives 8.
					Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.attack		= short.Parse(node["addattack"].InnerText);
					// character indexes SkinData directly, so the store table must hold an entry
					// at that number; the skin bonus is added with no -1 check.
					Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.attack 	+= Mng.I.StoreData.SkinData[Mng.I.MeUserInfo.UserTable.Ai.character].attributes.attack;
					
					Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.defence	= short.Parse(node["adddefence"].InnerText);
					Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.defence 	+= Mng.I.StoreData.SkinData[Mng.I.MeUserInfo.UserTable.Ai.character].attributes.defence;
					
					Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.stamina		= short.Parse(node["addstamina"].InnerText);
					Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.stamina 	+= Mng.I.StoreData.SkinData[Mng.I.MeUserInfo.UserTable.Ai.character].attributes.stamina;
					
					Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.range		= short.Parse(node["addrange"].InnerText);
					Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.range 	+= Mng.I.StoreData.SkinData[Mng.I.MeUserInfo.UserTable.Ai.character].attributes.range;
					
					Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.speed		= short.Parse(node["addspeed"].InnerText);
					Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.speed 	+= Mng.I.StoreData.SkinData[Mng.I.MeUserInfo.UserTable.Ai.character].attributes.speed;
					
					Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.jump		= short.Parse(node["addjump"].InnerText);
					Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.jump 	+= Mng.I.StoreData.SkinData[Mng.I.MeUserInfo.UserTable.Ai.character].attributes.jump;
					
					Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.hp			= short.Parse(node["addhp"].InnerText);
					Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.hp 		+= Mng.I.StoreData.SkinData[Mng.I.MeUserInfo.UserTable.Ai.character].attributes.hp;
					              
					// An acc of -1 means no accessory, so no accessory bonus is added. Otherwise
					// its stats are added as well. In the example, an accessory attack of 2 makes
					// 10.
					if(Mng.I.MeUserInfo.UserTable.Ai.acc != -1)
					{
						// acc indexes AccData, so any value other than -1 must have an entry
						// there.
						Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.attack	+= Mng.I.StoreData.AccData[Mng.I.MeUserInfo.UserTable.Ai.acc].attributes.attack;
						Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.defence	+= Mng.I.StoreData.AccData[Mng.I.MeUserInfo.UserTable.Ai.acc].attributes.defence;
						Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.stamina	+= Mng.I.StoreData.AccData[Mng.I.MeUserInfo.UserTable.Ai.acc].attributes.stamina;
						Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.range	+= Mng.I.StoreData.AccData[Mng.I.MeUserInfo.UserTable.Ai.acc].attributes.range;
						Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.speed	+= Mng.I.StoreData.AccData[Mng.I.MeUserInfo.UserTable.Ai.acc].attributes.speed;
						Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.jump	+= Mng.I.StoreData.AccData[Mng.I.MeUserInfo.UserTable.Ai.acc].attributes.jump;
						Mng.I.MeUserInfo.UserTable.Ai.addition_attributes.hp		+= Mng.I.StoreData.AccData[Mng.I.MeUserInfo.UserTable.Ai.acc].attributes.hp;
					}				
				
					
					// rank, score, ranking and nick are read after the stat sums. A parse failure
					// here leaves Ai partly updated.
					Mng.I.MeUserInfo.UserTable.Ai.rank 			= byte.Parse(node["rank"].InnerText);  
					// score parses as an int into battleScore, and ranking parses as a long into
					// battleRanking.
					Mng.I.MeUserInfo.UserTable.Ai.battleScore 	= int.Parse(node["score"].InnerText); 
					Mng.I.MeUserInfo.UserTable.Ai.battleRanking	= long.Parse(node["ranking"].InnerText); 
					Mng.I.MeUserInfo.UserTable.Ai.nick    		= node["nick"].InnerText;
					          
                    // The counter moves only after every field of the row has been written.
                    checkStorageDataCount++;
                }
            }
            checkTotalStorageDataCount += nodeList.Count;
			// 213 is sent when no info row was rejected, 214 otherwise; a rejected row leaves Ai
			// as it was before that row.
			if(checkTotalStorageDataCount == checkStorageDataCount)
			{
				HEtcMng.I.SendResponseMessage((PGameNetworkingMessage)213);
			}
			else
			{
				HEtcMng.I.SendResponseMessage((PGameNetworkingMessage)214);
			}
			    
        }	
	}
	
	
	// 알림이   Read
	public static void ReceiveMailAlrimeeRead(string str)
	{
		// Same steps as ReceiveMailAlrimeeImport, reporting 219 or 220 instead of 200 or 201.
		string recv_body =  (string) JsonReader.Deserialize( str );
        System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(recv_body.Trim());
        
        int checkTotalAlrimeeDataCount = 0;
        int checkAlrimeeDataCount = 0;
        
        if(xmlDoc != null )
        {
        	
        	// The early exits keep the notice list intact, as in the import.
        	XmlNodeList onoffNodeList = xmlDoc.SelectNodes("server/onoff");
                       
            foreach (XmlNode node in onoffNodeList)
            {
                if(Convert.ToInt64(node["ret"].InnerText) == -6)
                {
                    Debug.Log("ret : " + node["ret"].InnerText);
                    Debug.Log("retmsg : " + node["retmsg"].InnerText);
                    HEtcMng.I.SendResponseMessage((PGameNetworkingMessage)27);				
                    return;
                }
            }
        	XmlNodeList overlapNodeList = xmlDoc.SelectNodes("server/overlap");
                       
            foreach (XmlNode node in overlapNodeList)
            {
                if(Convert.ToInt64(node["ret"].InnerText) == -5)
                {					
					HEtcMng.I.SendResponseMessage((PGameNetworkingMessage)26);				
					return;
                }
			}
			
			XmlNodeList nodeList = xmlDoc.SelectNodes("server/alrimee");
			
            // The notice list is replaced, not merged, so the reply must carry every notice.
            Mng.I.MeUserInfo.UserTable.MailAlrimeeList.Clear();

                       
            foreach (XmlNode node in nodeList)
            {
                // A rejected row is skipped and the next accepted row takes the next key, so keys
                // stay dense from 0.
                if(Convert.ToInt64(node["ret"].InnerText) > 0)
                {
                    PMailbox_Data mailData = new PMailbox_Data();          

                    mailData.user 		= long.Parse(node["user"].InnerText);  
                    mailData.msg 			= node["msg"].InnerText;
                    mailData.who 		= long.Parse(node["who"].InnerText);
					mailData.character 	= short.Parse(node["character"].InnerText);
					// The date text must suit the device culture, as in the import.
					mailData.date 		= DateTime.Parse(node["date"].InnerText); 
					mailData.read 		= Convert.ToBoolean(byte.Parse(node["read"].InnerText));
					       
					// Keys restart at 0 on every call because the list was just cleared.
					Mng.I.MeUserInfo.UserTable.MailAlrimeeList.Add(checkAlrimeeDataCount,mailData);
                    
                    checkAlrimeeDataCount++;
                }
            }
            checkTotalAlrimeeDataCount += nodeList.Count;
			
			// With no alrimee rows the counts are 0 and 0, so 219 is sent and the list is left
			// empty.
			if(checkTotalAlrimeeDataCount == checkAlrimeeDataCount)
			{
				HEtcMng.I.SendResponseMessage((PGameNetworkingMessage)219);
			}
			else
			{
				HEtcMng.I.SendResponseMessage((PGameNetworkingMessage)220);
			}
			    
        }    	
	}
	
	// 스토리지   Read
	public static void ReceiveMailStorageRead(string str)
	{
		// Same steps and row layout as ReceiveMailStorageImport, reporting 216 or 217.
		string recv_body =  (string) JsonReader.Deserialize( str );
        System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(recv_body.Trim());                
        int checkTotalStorageDataCount = 0;
        int checkStorageDataCount = 0;
               
        if( xmlDoc != null )
        {		
        	        	
			// The -6 and -5 checks still come first and leave the storage list untouched when
			// either one fires.
			XmlNodeList onoffNodeList = xmlDoc.SelectNodes("server/onoff");
                       
            foreach (XmlNode node in onoffNodeList)
            {
                 if(Convert.ToInt64(node["ret"].InnerText) == -6)
                {
                    Debug.Log("ret : " + node["ret"].InnerText);
                    Debug.Log("retmsg : " + node["retmsg"].InnerText);
                    HEtcMng.I.SendResponseMessage((PGameNetworkingMessage)27);				
                    return;
                }
            }
        	XmlNodeList overlapNodeList = xmlDoc.SelectNodes("server/overlap");
                       
            foreach (XmlNode node in overlapNodeList)
            {
                if(Convert.ToInt64(node["ret"].InnerText) == -5)
                {					
					HEtcMng.I.SendResponseMessage((PGameNetworkingMessage)26);				
					return;
                }
			}
			
			XmlNodeList nodeList = xmlDoc.SelectNodes("server/storage");
			
            // The list is cleared before rows are read, so a parse failure partway through leaves
            // only the rows stored so far and sends no code.
            Mng.I.MeUserInfo.UserTable.MailStorageList.Clear();

                       
            foreach (XmlNode node in nodeList)
            {
                if(Convert.ToInt64(node["ret"].InnerText) > 0)
                {
                    PMailbox_Data mailData = new PMailbox_Data();          

                    // index doubles as the key, as in the other storage handlers.
                    mailData.index 		= long.Parse(node["index"].InnerText);
                    mailData.user 		= long.Parse(node["user"].InnerText);  
                    mailData.msg 			= node["msg"].InnerText;
                    mailData.who 		= long.Parse(node["who"].InnerText);
					mailData.date 		= DateTime.Parse(node["date"].InnerText);
					mailData.item[0] 	= short.Parse(node["item1"].InnerText);
					mailData.item[1] 	= short.Parse(node["item2"].InnerText);
					mailData.item[2] 	= short.Parse(node["item3"].InnerText);
					mailData.item[3] 	= short.Parse(node["item4"].InnerText);
					mailData.item[4] 	= short.Parse(node["item5"].InnerText);
					mailData.item[5] 	= short.Parse(node["item6"].InnerText);
					mailData.itemcnt[0] 	= short.Parse(node["item1cnt"].InnerText);
					mailData.itemcnt[1] 	= short.Parse(node["item2cnt"].InnerText);
					mailData.itemcnt[2] 	= short.Parse(node["item3cnt"].InnerText);
					mailData.itemcnt[3] 	= short.Parse(node["item4cnt"].InnerText);
					mailData.itemcnt[4] 	= short.Parse(node["item5cnt"].InnerText);
					mailData.itemcnt[5] 	= short.Parse(node["item6cnt"].InnerText);
					mailData.coin[0] 	= int.Parse(node["coin1"].InnerText);
					mailData.coin[1] 	= int.Parse(node["coin2"].InnerText);
					mailData.coin[2] 	= int.Parse(node["coin3"].InnerText);
					mailData.coin[3] 	= int.Parse(node["coin4"].InnerText);
					mailData.coin[4] 	= int.Parse(node["coin5"].InnerText);
					mailData.coin[5] 	= int.Parse(node["coin6"].InnerText);
					mailData.gem[0] 	= int.Parse(node["gem1"].InnerText);
					mailData.gem[1] 	= int.Parse(node["gem2"].InnerText);
					mailData.gem[2] 	= int.Parse(node["gem3"].InnerText);
					mailData.gem[3] 	= int.Parse(node["gem4"].InnerText);
					mailData.gem[4] 	= int.Parse(node["gem5"].InnerText);
					mailData.gem[5] 	= int.Parse(node["gem6"].InnerText);
					mailData.ticket 	= short.Parse(node["ticket"].InnerText);
					// As elsewhere, read is true for any nonzero byte.
					mailData.read 		= Convert.ToBoolean(byte.Parse(node["read"].InnerText));
					       
					Mng.I.MeUserInfo.UserTable.MailStorageList.Add(mailData.index,mailData);
                    
                    checkStorageDataCount++;
                }
            }
            // nodeList.Count includes rejected rows, which is how one rejection turns the result
            // into 217.
            checkTotalStorageDataCount += nodeList.Count;
			
			// Every storage row must have ret above zero for 216. One rejected row sends 217.
			if(checkTotalStorageDataCount == checkStorageDataCount)
			{
				HEtcMng.I.SendResponseMessage((PGameNetworkingMessage)216);
			}
			else
			{
				HEtcMng.I.SendResponseMessage((PGameNetworkingMessage)217);
			}
			    
        }
	}       
}
