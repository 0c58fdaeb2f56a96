/*
 * Parses the server's replies to the user-battle calls and turns each one into a single HEtcMng
 * response message. Each handler unwraps a JSON string that holds XML and loads it. It checks
 * server/onoff for ret -6 (server off) and then server/overlap for ret -5 (overlapping access),
 * returning at the first hit. Only the result handler reads further, copying win and loss counts
 * from server/info into the local user table.
 */
using UnityEngine;
using System.Xml;
using JsonFx.Json;
using GameCommon;

// 유저대전 게임(결과부분)

public class PGameUserBattleResponse : MonoBehaviour 
{
	public PGameUserBattleResponse()
	{}

	public static void ReceiveUserBattleStart(string str)
	{
		// The reply must be a JSON string literal containing the XML text; any other JSON value
		// makes this cast throw, and that exception, like the parse errors below, escapes to the
		// calling request coroutine with no message sent.
		string _str = (string)JsonReader.Deserialize(str);
		XmlDocument xmlDoc = new XmlDocument();
		// With no resolver, DTDs and external entities named in the reply are not fetched.
		xmlDoc.XmlResolver = null;
		xmlDoc.LoadXml(_str.Trim());

		int total = 0;
		int success = 0;

		if(xmlDoc != null)
		{
			XmlNodeList node = xmlDoc.SelectNodes("server/onoff");
			foreach(XmlNode xml in node)
			{
				// A missing ret element gives a null lookup, and non-numeric text makes
				// Convert.ToInt64 throw; any ret other than -6 falls through to the overlap check.
				if(System.Convert.ToInt64(xml["ret"].InnerText) == -6)
				{
					Debug.Log("ret : " + xml["ret"].InnerText);
					Debug.Log("retmsg : " + xml["retmsg"].InnerText);
					HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnServerOff);
					return;
				}
			}

			XmlNodeList node2 = xmlDoc.SelectNodes("server/overlap");
			foreach(XmlNode xml2 in node2)
			{
				if(System.Convert.ToInt64(xml2["ret"].InnerText) == -5)
				{
					HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnOverlapAccess);
					return;
				}
			}

			// total and success are never incremented in this handler, so once neither check has
			// returned, the success message is sent.
			if(total == success)
				HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnUserBattleGameStartSuccess);
			else
				HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnUserBattleGameStartFail);
		}
	}

	public static void ReceiveUserBattleResult(string str)
	{
		string _str = (string)JsonReader.Deserialize(str);
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.XmlResolver = null;
		xmlDoc.LoadXml(_str.Trim());

		int total = 0;
		int success = 0;

		if(xmlDoc != null)
		{
			XmlNodeList node = xmlDoc.SelectNodes("server/onoff");
			foreach(XmlNode xml in node)
			{
				if(System.Convert.ToInt64(xml["ret"].InnerText) == -6)
				{
					Debug.Log("ret : " + xml["ret"].InnerText);
					Debug.Log("retmsg : " + xml["retmsg"].InnerText);
					HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnServerOff);
					return;
				}
			}

			XmlNodeList node2 = xmlDoc.SelectNodes("server/overlap");
			foreach(XmlNode xml2 in node2)
			{
				if(System.Convert.ToInt64(xml2["ret"].InnerText) == -5)
				{
					HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnOverlapAccess);
					return;
				}
			}

			XmlNodeList node3 = xmlDoc.SelectNodes("server/info");
			foreach(XmlNode xml3 in node3)
			{
				// Each info node with a positive ret overwrites the counters, so when there are
				// several the last one wins; a value above 32767 makes short.Parse throw.
				if(System.Convert.ToInt64(xml3["ret"].InnerText) > 0)
				{
					Mng.I.MeUserInfo.UserTable.userbattlewin = short.Parse(xml3["userbattlewin"].InnerText);
					Mng.I.MeUserInfo.UserTable.userbattlelose = short.Parse(xml3["userbattlelose"].InnerText);
					success++;
				}
			}

			// Example: two info nodes with ret 1 and 0 give total 2, success 1 and the fail
			// message, with the first node's counts already stored; with no info nodes, 0 equals 0
			// and success is sent.
			total += node3.Count;

			if(total == success)
				HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnUserBattleGameResultSuccess);
			else
				HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnUserBattleGameResultFail);
		}
	}

	public static void ReceiveUserBattleConnect(string str)
	{
		string _str = (string)JsonReader.Deserialize(str);
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.XmlResolver = null;
		xmlDoc.LoadXml(_str.Trim());

		int total = 0;
		int success = 0;

		if(xmlDoc != null)
		{
			XmlNodeList node = xmlDoc.SelectNodes("server/onoff");
			foreach(XmlNode xml in node)
			{
				if(System.Convert.ToInt64(xml["ret"].InnerText) == -6)
				{
					Debug.Log("ret : " + xml["ret"].InnerText);
					Debug.Log("retmsg : " + xml["retmsg"].InnerText);
					HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnServerOff);
					return;
				}
			}

			XmlNodeList node2 = xmlDoc.SelectNodes("server/overlap");
			foreach(XmlNode xml2 in node2)
			{
				if(System.Convert.ToInt64(xml2["ret"].InnerText) == -5)
				{
					HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnOverlapAccess);
					return;
				}
			}

			if(total == success)
				HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnUserBattleGameConnectSuccess);
			else
				HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnUserBattleGameConnectFail);
		}
	}
}
