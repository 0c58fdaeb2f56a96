using System;
using System.Text;
using System.Xml;
using GameCommon;
using JsonFx.Json;
using UnityEngine;

public class PAdventureResponse : MonoBehaviour
{
    /// <summary>
    /// Applies the adventure-start reply: coin, ticket, ticket time and treasure-box percentage
    /// from each server/info node whose ret is positive.
    /// </summary>
    public static void ReceiveAdventureStart(string str)
    {
        // The reply is a JSON string whose value is XML text. Deserialize unwraps it, and Trim
        // keeps surrounding whitespace away from LoadXml.
        string reader = (string)JsonReader.Deserialize(str);
        var doc = new XmlDocument();
        // A null resolver keeps the parser from fetching external DTDs or entities that the text
        // refers to.
        doc.XmlResolver = null;
        doc.LoadXml(reader.Trim());

        // sucNodeCount counts nodes that had a positive ret and were applied. nodeCount counts
        // every node found, whatever its ret.
        int sucNodeCount = 0;
        int nodeCount = 0;
        if (doc != null)
        {
            // A maintenance notice takes priority: an onoff node whose ret equals the Update code
            // reports the server as off and skips every later section.
            var onoffnodes = doc.SelectNodes("server/onoff");
            foreach (XmlNode xn in onoffnodes)
            {
                if (Convert.ToInt64(xn["ret"].InnerText) == (long)PReturn_Data.iType.Update)
                {
                    Debug.Log("ret : " + xn["ret"].InnerText);
                    Debug.Log("retmsg : " + xn["retmsg"].InnerText);

                    HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnServerOff);
                    return;
                }
            }

            // A duplicate-login code stops processing the same way, before any user data is
            // written.
            var overlapnodes = doc.SelectNodes("server/overlap");
            foreach (XmlNode xn in overlapnodes)
            {
                if (Convert.ToInt64(xn["ret"].InnerText) == (long)PReturn_Data.iType.LoginOverLap)
                {
                    HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnOverlapAccess);
                    return;
                }
            }

            var infonodes = doc.SelectNodes("server/info");
            foreach (XmlNode xn in infonodes)
            {
                // Only ret > 0 marks a valid info node. Other nodes are still added to nodeCount
                // below without being applied, so the outcome becomes a failure.
                if (Convert.ToInt64(xn["ret"].InnerText) > 0)
                {
                    Mng.I.MeUserInfo.UserTable.coin = Int32.Parse(xn["coin"].InnerText);
                    Mng.I.MeUserInfo.UserTable.ticket = Int16.Parse(xn["ticket"].InnerText);
                    Mng.I.MeUserInfo.UserTable.tickettime = Int64.Parse(xn["tickettime"].InnerText);

                    // pcstar must fit in a byte (0 to 255), or Byte.Parse throws.
                    DTakeItem.nTreasureBoxPercentage = Byte.Parse(xn["pcstar"].InnerText);

                    sucNodeCount++;
                }
            }

            nodeCount += infonodes.Count;

            // Example: two info nodes, one with ret 1 and one with ret 0, give nodeCount 2 and
            // sucNodeCount 1, so the fail message is sent. With no info nodes both counts are 0
            // and success is reported.
            if (nodeCount == sucNodeCount)
            {
                HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnAdventureStartSuccess);
            }
            else
            {
                HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnAdventureStartFail);
            }
        }
    }

    /// <summary>
    /// Applies the ranking reply: ticket data from server/info, per-nickname scores from
    /// server/ranking and the skill list from server/advskill, all tallied into one pair of counts.
    /// </summary>
    public static void ReceiveAdventureRanking(string str)
    {
        string reader = (string)JsonReader.Deserialize(str);
        var doc = new XmlDocument();
        doc.XmlResolver = null;
        doc.LoadXml(reader.Trim());

        int sucNodeCount = 0;
        int nodeCount = 0;
        if (doc != null)
        {
            var onoffnodes = doc.SelectNodes("server/onoff");
            foreach (XmlNode xn in onoffnodes)
            {
                if (Convert.ToInt64(xn["ret"].InnerText) == (long)PReturn_Data.iType.Update)
                {
                    Debug.Log("ret : " + xn["ret"].InnerText);
                    Debug.Log("retmsg : " + xn["retmsg"].InnerText);

                    HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnServerOff);
                    return;
                }
            }

            var overlapnodes = doc.SelectNodes("server/overlap");
            foreach (XmlNode xn in overlapnodes)
            {
                if (Convert.ToInt64(xn["ret"].InnerText) == (long)PReturn_Data.iType.LoginOverLap)
                {
                    HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnOverlapAccess);
                    return;
                }
            }

            var infonodes = doc.SelectNodes("server/info");
            foreach (XmlNode xn in infonodes)
            {
                if (Convert.ToInt32(xn["ret"].InnerText) > 0)
                {
                    Mng.I.MeUserInfo.UserTable.ticket = Convert.ToInt16(xn["ticket"].InnerText);
                    Mng.I.MeUserInfo.UserTable.tickettime = Convert.ToInt32(xn["tickettime"].InnerText);

                    sucNodeCount++;
                }
            }

            nodeCount += infonodes.Count;

            // Each ranking node updates the AdventureRanking entry looked up by the node's nick
            // text.
            var rankingnodes = doc.SelectNodes("server/ranking");
            foreach (XmlNode xn in rankingnodes)
            {
                if (Convert.ToInt32(xn["ret"].InnerText) > 0)
                {
                    try
                    {
                        Mng.I.MeUserInfo.UserTable.AdventureRanking[xn["nick"].InnerText].adventureScore = int.Parse(xn["advscore"].InnerText);
                        Mng.I.MeUserInfo.UserTable.AdventureRanking[xn["nick"].InnerText].adventureRanking = long.Parse(xn["advranking"].InnerText);
                        Mng.I.MeUserInfo.UserTable.AdventureRanking[xn["nick"].InnerText].tickettime = long.Parse(xn["tickettime"].InnerText);
                    }
                    catch
                    {
                        // Any failure while updating a ranking entry shows an exit popup, logs the
                        // nick through SendLogFail and returns. No success or fail message is sent
                        // for this reply, and entries updated earlier keep their new values.
                        HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0, 0, -5.0f), (int)PGameNetworkingMessage.OnOverlapAccess, (int)PGameNetworkingMessage.OnServerOff, false, E_H_POPUPWINDOWTYPE.E_OK);
                        HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "ReceiveAdventureRanking() {" + xn["nick"].InnerText + "} [PAdventureResponse.cs]");
                        return;
                    }

                    sucNodeCount++;
                }
            }

            nodeCount += rankingnodes.Count;

            var skillnodes = doc.SelectNodes("server/advskill");
            // The skill list is emptied before the loop, so afterwards it holds only this reply's
            // skills. Nodes with ret <= 0 are left out and make the result a failure.
            Mng.I.StoreData.AdvSkillData.Clear();
            foreach (XmlNode xn in skillnodes)
            {
                if (Convert.ToInt32(xn["ret"].InnerText) > 0)
                {
                    var advSkillData = new PAdvSkill_Data();

                    advSkillData.num = Convert.ToInt16(xn["num"].InnerText);
                    advSkillData.name = xn["name"].InnerText;
                    advSkillData.coinprice = Convert.ToInt32(xn["coinprice"].InnerText);
                    advSkillData.info = xn["info"].InnerText;

                    Mng.I.StoreData.AdvSkillData.Add(advSkillData);

                    sucNodeCount++;
                }
            }

            nodeCount += skillnodes.Count;

            // nodeCount sums info, ranking and skill nodes. For example, 1 info, 3 ranking and 4
            // skill nodes, all with positive ret, give 8 = 8 and success.
            if (nodeCount == sucNodeCount)
            {
                HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnAdventureRankingSuccess);
            }
            else
            {
                HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnAdventureRankingFail);
            }
        }
    }

    /// <summary>
    /// Applies the end-of-run reply: drop rewards, mission progress and the new score and ranking.
    /// A parse failure in these sections is logged and sets bExceptionCheck instead of stopping, so
    /// later sections still run.
    /// </summary>
    public static void ReceiveAdventureResult(string str)
    {
        string reader = (string)JsonReader.Deserialize(str);
        var doc = new XmlDocument();
        doc.XmlResolver = null;
        doc.LoadXml(reader.Trim());

        int sucNodeCount = 0;
        int nodeCount = 0;

        // Set by any caught exception. It forces the error message at the end even when the counts
        // match.
        bool bExceptionCheck = false;

        if (doc != null)
        {
            var onoffnodes = doc.SelectNodes("server/onoff");
            foreach (XmlNode xn in onoffnodes)
            {
                if (Convert.ToInt64(xn["ret"].InnerText) == (long)PReturn_Data.iType.Update)
                {
                    Debug.Log("ret : " + xn["ret"].InnerText);
                    Debug.Log("retmsg : " + xn["retmsg"].InnerText);

                    HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnServerOff);
                    return;
                }
            }

            var overlapnodes = doc.SelectNodes("server/overlap");
            foreach (XmlNode xn in overlapnodes)
            {
                // A malformed overlap node here is logged and flagged, and processing continues
                // with the next sections.
                try
                {
                    if (Convert.ToInt64(xn["ret"].InnerText) == (long)PReturn_Data.iType.LoginOverLap)
                    {
                        HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnOverlapAccess);
                        return;
                    }
                }
                catch
                {
                    HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "ReceiveAdventureResult() {overlap} [pAdventureResponse.cs]");
                    bExceptionCheck = true;
                }
            }

            var itemnodes = doc.SelectNodes("server/item");
            // The reward list is emptied first so it reflects only this run. A reward is added
            // only after all three fields parse, so a failing node leaves nothing behind and is
            // not counted.
            Mng.I.MeUserInfo.UserTable.AdventureDropReward.Clear();
            foreach (XmlNode xn in itemnodes)
            {
                if (Convert.ToInt32(xn["ret"].InnerText) > 0)
                {
                    try
                    {
                        var reward = new PDropReward_Data();

                        reward.e_num = Int16.Parse(xn["enum"].InnerText);
                        reward.itemnum = Int16.Parse(xn["itemnum"].InnerText);
                        reward.count = Int16.Parse(xn["count"].InnerText);

                        Mng.I.MeUserInfo.UserTable.AdventureDropReward.Add(reward);

                        sucNodeCount++;
                    }
                    catch
                    {
                        HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "ReceiveAdventureResult() {item" + xn["enum"].InnerText + xn["itemnum"].InnerText + xn["count"].InnerText + "} [pAdventureResponse.cs]");
                        bExceptionCheck = true;
                    }
                }
            }

            nodeCount += itemnodes.Count;

            var missionnodes = doc.SelectNodes("server/mission");
            // The list of missions completed in this run and its counter are both reset before the
            // missions in this reply are read.
            DTakeItem.MissionData.Clear();
            DTakeItem.MissionDataCount = 0;
            foreach (XmlNode xn in missionnodes)
            {
                if (Convert.ToInt32(xn["ret"].InnerText) > 0)
                {
                    try
                    {
                        var missionnum = Int16.Parse(xn["num"].InnerText);
                        Debug.Log("Num : " + missionnum);

                        // The entry for this num must already exist in MissionData, since its
                        // fields are assigned in place. If the lookup fails, the catch below logs
                        // it. The Debug.Log after each field shows how far the assignment got.
                        Mng.I.MeUserInfo.UserTable.MissionData[missionnum].num              = missionnum;
                        Debug.Log("Mission num");
                        Mng.I.MeUserInfo.UserTable.MissionData[missionnum].category         = xn["category"].InnerText;
                        Debug.Log("Mission category");
                        Mng.I.MeUserInfo.UserTable.MissionData[missionnum].location         = xn["location"].InnerText;
                        Debug.Log("Mission location");
                        Mng.I.MeUserInfo.UserTable.MissionData[missionnum].condition        = xn["condition"].InnerText;
                        Debug.Log("Mission condition");
                        Mng.I.MeUserInfo.UserTable.MissionData[missionnum].count            = Int32.Parse(xn["count"].InnerText);
                        Debug.Log("Mission count");
                        Mng.I.MeUserInfo.UserTable.MissionData[missionnum].maxcount         = Int32.Parse(xn["maxcount"].InnerText);
                        Debug.Log("Mission maxcount");
                        Mng.I.MeUserInfo.UserTable.MissionData[missionnum].gemreward        = Int32.Parse(xn["gemreward"].InnerText);
                        Debug.Log("Mission gemreward");
                        Mng.I.MeUserInfo.UserTable.MissionData[missionnum].keyword          = xn["keyword"].InnerText;
                        Debug.Log("Mission keyword");
                        Mng.I.MeUserInfo.UserTable.MissionData[missionnum].complete         = Int32.Parse(xn["complete"].InnerText);
                        Debug.Log("Mission complete");

                        // missioncheck 1 marks a mission completed by this run. A completion
                        // message is sent right away for each such mission, and the entry is
                        // appended to DTakeItem.MissionData.
                        if (Convert.ToInt32(xn["missioncheck"].InnerText) == 1)
                        {
                            Debug.Log("Mission missioncheck");
                            HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnMissionComplete);
                            Debug.Log("Mission ETCMng");
                            DTakeItem.MissionData.Add(Mng.I.MeUserInfo.UserTable.MissionData[missionnum]);
                            Debug.Log("Mission DTakeItem.Add");
                        }

                        sucNodeCount++;

                    }
                    catch (Exception ex)
                    {
                        // The log lists every known mission number followed by '&' (entries 3 and
                        // 5 give "3&5&"), beside the num that failed.
                        var sb = new StringBuilder();
                        foreach (PMission_Data md in Mng.I.MeUserInfo.UserTable.MissionData.Values)
                        {
                            sb.Append(md.num).Append("&");
                        }

                        HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "ReceiveAdventureResult() {Mission => " + ex.Message + " Num : " + xn["num"].InnerText + sb.ToString() + "} [pAdventureResponse.cs]");
                        bExceptionCheck = true;
                    }
                }
            }

            nodeCount += missionnodes.Count;

            // server/info carries the new adventure score and ranking.
            var scorenodes = doc.SelectNodes("server/info");
            foreach (XmlNode xn in scorenodes)
            {
                if (Convert.ToInt32(xn["ret"].InnerText) > 0)
                {
                    try
                    {
                        Mng.I.MeUserInfo.UserTable.adventurescore = Int32.Parse(xn["advscore"].InnerText);
                        Mng.I.MeUserInfo.UserTable.adventureRanking = Int64.Parse(xn["advranking"].InnerText);

                        sucNodeCount++;
                    }
                    catch
                    {
                        HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "ReceiveAdventureResult() {Ranking" + xn["advscore"].InnerText + xn["advranking"].InnerText + "} [pAdventureResponse.cs]");
                        bExceptionCheck = true;
                    }
                }
            }

            nodeCount += scorenodes.Count;

            // Any caught exception produces the error message before the counts are compared.
            // Otherwise, equal counts mean every item, mission and info node was applied. Example:
            // 2 valid items and 1 valid info node give 3 = 3 and success.
            if (bExceptionCheck == true)
            {
                HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnAdventureResultError);
            }
            else if (nodeCount == sucNodeCount)
            {
                HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnAdventureResultSuccess);
            }
            else
            {
                HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnAdventureResultFail);
            }
        }
    }
}
