/*
 * Static handlers for the server's replies to account requests; each one copies the reply into
 * shared singleton managers and then reports an outcome. Each reply arrives as a JSON-encoded
 * string whose value is an XML document with a server root. The handler unwraps it, loads it with
 * external resolution turned off, and walks the named child sections one at a time. Every node
 * read adds one to a total, and each node that passes its section's ret test also adds one to a
 * completed count. When the two counts match, the handler sends the matching Ok or Success message
 * through HEtcMng, otherwise the Fail message, so a reply with no recognised nodes counts as
 * success.
 */
using UnityEngine;
using System;
using System.Xml;
using GameCommon;
using JsonFx.Json;

/// <summary>
/// Every member is static and reads no instance state, so the handlers need no component instance
/// to run.
/// </summary>
public class PAuthenticationResponse : MonoBehaviour {

    /// <summary>
    /// Reads the version, info, lastweek and mission sections in that order. It writes the version
    /// flags, the user number, the weekly ranking and the mission table before reporting login
    /// success or failure.
    /// </summary>
    public static void ReceiveLogin(string str)
    {

        // The cast requires the JSON value to be a string, so any other JSON value throws
        // InvalidCastException before any parsing happens.
        string receiveddata = (string)JsonReader.Deserialize(str);


        XmlDocument document = new XmlDocument();
        // With XmlResolver set to null, LoadXml does not fetch external DTDs or entities that the
        // reply refers to.
        document.XmlResolver = null;
        // Trim removes leading whitespace, which would make LoadXml throw if the text starts with
        // an XML declaration.
        document.LoadXml(receiveddata.Trim());

        // completenum counts nodes that passed their ret test, and totalnum counts every node
        // read. Together they decide between Ok and Fail at the end.
        int completenum = 0, totalnum = 0;

        if (document != null)
        {

            // Version nodes pass on any ret of zero or more, while every other section here needs
            // ret above zero. A ret of exactly 1 marks the client as outdated.
            XmlNodeList version_list = document.SelectNodes("server/version");
            foreach (XmlNode node in version_list)
            {
                // node["ret"] is null when the element has no ret child, and Convert.ToInt64
                // throws on non-numeric text. Either exception leaves the method with no message
                // sent, and any manager already written stays written.
                if (Convert.ToInt64(node["ret"].InnerText) > -1)
                {

                    if (node["ret"].InnerText == "1")
                    {
                        JVersionMng.I.OldVersionCheck = true;
                        JVersionMng.I.Url_AppDownload = "https://" + node["store"].InnerText;
                    }

                    // Nothing in this method resets the flag, so a true value left over from an
                    // earlier call also brings up the popup when this reply's ret is 0.
                    if (JVersionMng.I.OldVersionCheck == true)
                        JVersionMng.I.CreatePopup();

                    completenum++;
                }
            }
            // The node count includes nodes that failed the ret test, so a single failing node
            // leaves totalnum above completenum and the login fails.
            totalnum += version_list.Count;


            XmlNodeList info_list = document.SelectNodes("server/info");
            foreach (XmlNode node in info_list)
            {

                // Here ret doubles as the user number: a positive value is stored as
                // UserTable.user.
                if (Convert.ToInt64(node["ret"].InnerText) > 0)
                {

                    Mng.I.MeUserInfo.UserTable.user = long.Parse(node["ret"].InnerText);
                    // gcmonoff is parsed as an integer and then converted, so 0 means false and
                    // any other number means true. Text such as true throws FormatException.
                    Mng.I.bGCMOnOffFlag = Convert.ToBoolean(int.Parse(node["gcmonoff"].InnerText));

                    completenum++;
                }
            }
            totalnum += info_list.Count;

            XmlNodeList lastweek_list = document.SelectNodes("server/lastweek");
            // The ranking list and its flag are reset before reading. A reply without lastweek
            // nodes therefore leaves WeekRank false and the list empty.
            JWeekRankMng.I._Info.Clear();
            JWeekRankMng.I.WeekRank = false;
            foreach (XmlNode node in lastweek_list)
            {

                if (Convert.ToInt64(node["ret"].InnerText) > 0)
                {

                    completenum++;
                    WeekRankInfo _weekInfo = new WeekRankInfo();

                    _weekInfo.Ranking = (int)int.Parse(node["ranking"].InnerText);
                    _weekInfo.Nick = node["nick"].InnerText;
                    _weekInfo.score = node["score"].InnerText;
                    _weekInfo.charNum = (short)short.Parse(node["character"].InnerText);
                    _weekInfo.Rank = (int)int.Parse(node["rank"].InnerText);

                    JWeekRankMng.I._Info.Add(_weekInfo);
                    // WeekRank becomes true as soon as at least one entry has been added.
                    JWeekRankMng.I.WeekRank = true;
                }
            }
            totalnum += lastweek_list.Count;


            XmlNodeList mission = document.SelectNodes("server/mission");
            // Missions are replaced, not merged: the table is cleared before any node is read,
            // even when the reply has no mission nodes.
            Mng.I.MeUserInfo.UserTable.MissionData.Clear();

            foreach (XmlNode node in mission)
            {

                if (Convert.ToInt64(node["ret"].InnerText) > 0)
                {

                    PMission_Data _MissionData = new PMission_Data();

                    _MissionData.num = short.Parse(node["num"].InnerText);
                    _MissionData.category = node["category"].InnerText;
                    _MissionData.location = node["location"].InnerText;
                    _MissionData.condition = node["condition"].InnerText;
                    _MissionData.count = int.Parse(node["count"].InnerText);
                    _MissionData.maxcount = int.Parse(node["maxcount"].InnerText);
                    _MissionData.gemreward = int.Parse(node["gemreward"].InnerText);
                    _MissionData.keyword = node["keyword"].InnerText;
                    _MissionData.complete = int.Parse(node["complete"].InnerText);

                    Debug.Log("Mission Num : " + _MissionData.num);

                    // Entries are keyed by the mission num, which is parsed as a short.
                    Mng.I.MeUserInfo.UserTable.MissionData.Add(_MissionData.num, _MissionData);


                    completenum++;
                }
            }

            totalnum += mission.Count;



            // Example: one version node with ret 0, one info node with ret 42 and nothing else
            // gives totalnum 2 and completenum 2, so OnLoginOk is sent. Had the info ret been 0,
            // completenum would be 1 and OnLoginFail would be sent.
            if (totalnum == completenum)
            {
                HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnLoginOk);
            }
            else
            {
                HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnLoginFail);
            }
        }
    }

    /// <summary>
    /// Counts the info nodes only and changes no state; the only effect is the Ok or Fail message.
    /// </summary>
    public static void ReceiveLogout(string str)
    {

        string receiveddata = (string)JsonReader.Deserialize(str);


        XmlDocument document = new XmlDocument();
        document.XmlResolver = null;
        document.LoadXml(receiveddata.Trim());

        int completenum = 0, totalnum = 0;

        if (document != null)
        {

            XmlNodeList info_list = document.SelectNodes("server/info");
            foreach (XmlNode node in info_list)
            {

                if (Convert.ToInt64(node["ret"].InnerText) > 0)
                {
                    completenum++;
                }
            }
            totalnum += info_list.Count;



            if (totalnum == completenum)
            {
                HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnLogoutOk);
            }
            else
            {
                HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnLogoutFail);
            }
        }
    }

    /// <summary>
    /// Reads the info and mission sections the same way ReceiveLogin does, with one extra case for
    /// a ret of -1.
    /// </summary>
    public static void ReceiveRegister(string str)
    {

        string receiveddata = (string)JsonReader.Deserialize(str);


        XmlDocument document = new XmlDocument();
        document.XmlResolver = null;
        document.LoadXml(receiveddata.Trim());

        int completenum = 0, totalnum = 0;

        if (document != null)
        {

            XmlNodeList info_list = document.SelectNodes("server/info");
            foreach (XmlNode node in info_list)
            {

                // A positive ret is stored as the new user number, as in ReceiveLogin. Any other
                // value except -1 just counts as incomplete.
                if (Convert.ToInt64(node["ret"].InnerText) > 0)
                {
                    Mng.I.MeUserInfo.UserTable.user = long.Parse(node["ret"].InnerText);
                    Mng.I.bGCMOnOffFlag = Convert.ToBoolean(int.Parse(node["gcmonoff"].InnerText));

                    completenum++;
                }
                else if (Convert.ToInt64(node["ret"].InnerText) == -1)
                {
                    // For ret -1 it shows an OK message popup and returns at once. No Ok or Fail
                    // message is sent, and the mission table is left untouched because the clear
                    // below never runs.
                    HPrefabMng.I.CreateMessagePopupPrefab("SNickValidOkBtn", new Vector3(0, 0, -5), 65, -1, false, E_H_POPUPWINDOWTYPE.E_OK);
                    return;
                }
            }
            totalnum += info_list.Count;

            // If no info node had ret -1, the mission table is cleared whether or not mission
            // nodes follow.
            XmlNodeList mission = document.SelectNodes("server/mission");

            // 안전처리 필수!!!
            Mng.I.MeUserInfo.UserTable.MissionData.Clear();

            foreach (XmlNode node in mission)
            {

                if (Convert.ToInt64(node["ret"].InnerText) > 0)
                {

                    PMission_Data _MissionData = new PMission_Data();

                    _MissionData.num = short.Parse(node["num"].InnerText);
                    _MissionData.category = node["category"].InnerText;
                    _MissionData.location = node["location"].InnerText;
                    _MissionData.condition = node["condition"].InnerText;
                    _MissionData.count = int.Parse(node["count"].InnerText);
                    _MissionData.maxcount = int.Parse(node["maxcount"].InnerText);
                    _MissionData.gemreward = int.Parse(node["gemreward"].InnerText);
                    _MissionData.keyword = node["keyword"].InnerText;
                    _MissionData.complete = int.Parse(node["complete"].InnerText);

                    Debug.Log("Mission Num : " + _MissionData.num);

                    Mng.I.MeUserInfo.UserTable.MissionData.Add(_MissionData.num, _MissionData);

                    completenum++;
                }
            }

            totalnum += mission.Count;

            // Success needs every info node and every mission node to have ret above zero.
            if (totalnum == completenum)
            {
                HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnRegisterOk);
            }
            else
            {
                HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnRegisterFail);
            }
        }
    }

    /// <summary>
    /// Loads the profile sections into the managers. It first checks for the server-off and
    /// duplicate-access replies, which end the method with their own message before any manager is
    /// written.
    /// </summary>
    public static void ReceiveInfo(string str)
    {

        string receiveddata = (string)JsonReader.Deserialize(str);


        XmlDocument document = new XmlDocument();
        document.XmlResolver = null;
        document.LoadXml(receiveddata.Trim());

        int completenum = 0, totalnum = 0;

        if (document != null)
        {

            /* *
             * 
             *  점검 && 치명적 에러
             * 
             * */
            #region PHTTP_AUTH_OUTOFSERVICE
            XmlNodeList onoff = document.SelectNodes("server/onoff");
            // An onoff node with ret -6 logs ret and retmsg, sends OnServerOff and returns. Onoff
            // nodes with any other ret are ignored and are not counted toward the totals.
            foreach (XmlNode node in onoff)
            {
                if (Convert.ToInt64(node["ret"].InnerText) == -6)
                {
                    Debug.Log("ret : " + node["ret"].InnerText);
                    Debug.Log("retmsg : " + node["retmsg"].InnerText);

                    HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnServerOff);

                    return;
                }
            }
            #endregion
            /* *
             * 
             *  중복 접속 에러
             * 
             * */
            #region PHTTP_AUTH_OVERLAP_SERROR
            XmlNodeList overlap = document.SelectNodes("server/overlap");
            // This is checked after onoff, so a reply that carries both the -6 and the -5 case
            // reports OnServerOff.
            foreach (XmlNode node in overlap)
            {
                if (Convert.ToInt64(node["ret"].InnerText) == -5)
                {
                    HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnOverlapAccess);
                    return;


                }
            }
            #endregion


            XmlNodeList popup_list = document.SelectNodes("server/popup");
            // The notice popup list is cleared first, so a reply without popup nodes empties it.
            JUrlViewMng.I.NoticePopupInfo.Clear();
            // Popup nodes have no ret test: each one counts as complete, and only a missing url or
            // link child can stop this section by throwing.
            foreach (XmlNode node in popup_list)
            {

                UrlViewInfo _Info = new UrlViewInfo();

                _Info.UrlPopup = "http://" + node["url"].InnerText;

                if (node["link"].InnerText != string.Empty)
                {
                    _Info.Link = "http://" + node["link"].InnerText;
                }
                else
                {
                    _Info.Link = string.Empty;
                }

                JUrlViewMng.I.NoticePopupInfo.Add(_Info);

                completenum++;
            }
            totalnum += popup_list.Count;


            XmlNodeList banner_list = document.SelectNodes("server/banner");
            JUrlViewMng.I.BannerInfo.Clear();
            foreach (XmlNode node in banner_list)
            {
                UrlViewInfo _Info = new UrlViewInfo();

                _Info.UrlBanner = "http://" + node["url"].InnerText;
                _Info.UrlPopup = "http://" + node["url2"].InnerText;


                if (node["link"].InnerText != string.Empty)
                {
                    _Info.Link = "http://" + node["link"].InnerText;
                }
                else
                {
                    _Info.Link = string.Empty;
                }
                JUrlViewMng.I.BannerInfo.Add(_Info);

                completenum++;
            }
            totalnum += banner_list.Count;

            XmlNodeList buff = document.SelectNodes("server/buff");
            // The buff count is not cleared beforehand, so it keeps its earlier value when no buff
            // node has ret above zero.
            foreach (XmlNode node in buff)
            {

                if (Convert.ToInt64(node["ret"].InnerText) > 0)
                {
                    Mng.I.MeUserInfo.UserTable.buffcount = int.Parse(node["count"].InnerText);

                    completenum++;
                }
            }

            totalnum += buff.Count;


            // 1. account
            XmlNodeList account = document.SelectNodes("server/account");
            // Convert.ToByte for rank and iteminven throws OverflowException outside 0..255.
            // Convert.ToInt16 for character, ticket and the four battle counts throws outside
            // -32768..32767.
            foreach (XmlNode node in account)
            {
                if (Convert.ToInt64(node["ret"].InnerText) > 0)
                {
                    // The same nick text is written both to sNickName and to UserTable.nick.
                    Mng.I.MeUserInfo.sNickName = node["nick"].InnerText;

                    Mng.I.MeUserInfo.UserTable.nick = node["nick"].InnerText;
                    Mng.I.MeUserInfo.UserTable.rank = Convert.ToByte(node["rank"].InnerText);
                    Mng.I.MeUserInfo.UserTable.rankExp = Convert.ToInt32(node["rankexp"].InnerText);
                    Mng.I.MeUserInfo.UserTable.nextexp = int.Parse(node["nextexp"].InnerText);
                    Mng.I.MeUserInfo.UserTable.score = Convert.ToInt32(node["score"].InnerText);
                    Mng.I.MeUserInfo.UserTable.adventurescore = Convert.ToInt32(node["adventure"].InnerText);
                    Mng.I.MeUserInfo.UserTable.character = Convert.ToInt16(node["character"].InnerText);
                    Mng.I.MeUserInfo.UserTable.coin = Convert.ToInt32(node["coin"].InnerText);
                    Mng.I.MeUserInfo.UserTable.gem = Convert.ToInt32(node["gem"].InnerText);
                    
                    Mng.I.MeUserInfo.UserTable.battlewin = Convert.ToInt16(node["battlewin"].InnerText);
                    Mng.I.MeUserInfo.UserTable.battlelose = Convert.ToInt16(node["battlelose"].InnerText);
                    Mng.I.MeUserInfo.UserTable.userbattlewin = Convert.ToInt16(node["userbattlewin"].InnerText);
                    Mng.I.MeUserInfo.UserTable.userbattlelose = Convert.ToInt16(node["userbattlelose"].InnerText);

                    Mng.I.MeUserInfo.UserTable.iteminvenNum = Convert.ToByte(node["iteminven"].InnerText);

                    Mng.I.MeUserInfo.UserTable.ticket = Convert.ToInt16(node["ticket"].InnerText);
                    Mng.I.MeUserInfo.UserTable.tickettime = Convert.ToInt32(node["tickettime"].InnerText);

                    Mng.I.MeUserInfo.UserTable.ranking = Convert.ToInt32(node["ranking"].InnerText);

                    completenum++;
                }
            }

            totalnum += account.Count;


            // 2. Char table
            XmlNodeList chardata = document.SelectNodes("server/char");
            // The character table is cleared before reading, and each entry is keyed by its
            // character number, parsed a second time from the same node.
            Mng.I.MeUserInfo.UserTable.CharacterDic.Clear();
            foreach (XmlNode node in chardata)
            {
                if (Convert.ToInt64(node["ret"].InnerText) > 0)
                {
                    PTypes_Character _CData = new PTypes_Character();

                    _CData.character = Convert.ToInt16(node["character"].InnerText);
                    _CData.skin = Convert.ToInt16(node["skin"].InnerText);

                    _CData.name = node["name"].InnerText;
                    _CData.level = Convert.ToByte(node["level"].InnerText);
                    _CData.exp = Convert.ToInt32(node["exp"].InnerText);
                    _CData.nextexp = int.Parse(node["nextexp"].InnerText);

                    Mng.I.MeUserInfo.UserTable.CharacterDic.Add(Convert.ToInt16(node["character"].InnerText), _CData);

                    // Setting the local to null only drops this reference; the dictionary still
                    // holds the object.
                    _CData = null;
                    completenum++;
                }
            }

            totalnum += chardata.Count;

            // 2. Skin table
            XmlNodeList skindata = document.SelectNodes("server/charskin");
            // Skin entries reuse PTypes_Character but fill only skin and name, so the other fields
            // keep their defaults.
            Mng.I.MeUserInfo.UserTable.SkinDic.Clear();
            foreach (XmlNode node in skindata)
            {
                // ret is parsed here with Convert.ToInt32, so a value beyond the int range throws
                // OverflowException, where the other sections parse it as Int64.
                if (Convert.ToInt32(node["ret"].InnerText) > 0)
                {
                    PTypes_Character _CData = new PTypes_Character();

                    _CData.skin = Convert.ToInt16(node["skin"].InnerText);
                    _CData.name = node["name"].InnerText;

                    Mng.I.MeUserInfo.UserTable.SkinDic.Add(Convert.ToInt16(node["skin"].InnerText), _CData);

                    _CData = null; 
                    completenum++;
                }
            }

            totalnum += skindata.Count;

            // Popups and banners always count as complete, so success depends on the ret tests of
            // the buff, account, char and charskin nodes.
            if (totalnum == completenum)
            {
                HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnUserInfoSuccess);
            }
            else
            {
                HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnUserInfoFail);
            }
        }
    }

    /// <summary>
    /// Refreshes the notices, attendance, missions, mailbox entries and ticket state. It begins
    /// with the same server-off and duplicate-access checks as ReceiveInfo.
    /// </summary>
    public static void ReceiveInfoRefresh(string str)
    {

        string receiveddata = (string)JsonReader.Deserialize(str);

        XmlDocument document = new XmlDocument();
        document.XmlResolver = null;
        document.LoadXml(receiveddata.Trim());

        int completenum = 0, totalnum = 0;

        if (document != null)
        {

            #region PHTTP_AUTH_OUTOFSERVICE
            // Same as in ReceiveInfo: ret -6 logs, sends OnServerOff and returns before anything
            // is cleared.
            XmlNodeList onoff = document.SelectNodes("server/onoff");
            foreach (XmlNode node in onoff)
            {
                if (Convert.ToInt64(node["ret"].InnerText) == -6)
                {
                    Debug.Log("ret : " + node["ret"].InnerText);
                    Debug.Log("retmsg : " + node["retmsg"].InnerText);
                    HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnServerOff);

                    return;
                }
            }
            #endregion

            #region PHTTP_AUTH_OVERLAP_SERROR
            // Same as in ReceiveInfo: ret -5 sends OnOverlapAccess and returns.
            XmlNodeList overlap = document.SelectNodes("server/overlap");
            foreach (XmlNode node in overlap)
            {
                if (Convert.ToInt64(node["ret"].InnerText) == -5)
                {
                    HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnOverlapAccess);
                    return;
                }
            }
            #endregion



            XmlNodeList notice = document.SelectNodes("server/notice");
            

                // Notices are replaced each call, and every notice node counts as complete without
                // a ret test.
                Mng.I.stNotice.Clear();

            foreach (XmlNode node in notice)
            {
                Mng.I.stNotice.Add(node["msg"].InnerText);

                completenum++;
            }

            totalnum += notice.Count;


            XmlNodeList attendanceinfo2 = document.SelectNodes("server/att");
            foreach (XmlNode node in attendanceinfo2)
            {

                if (Convert.ToInt64(node["ret"].InnerText) > 0)
                {
                    // attendance is nonzero-is-true. byte.Parse limits attendancecount to 0..255
                    // and throws outside that range.
                    Mng.I.MeUserInfo.UserTable.attendance = Convert.ToBoolean(int.Parse(node["attendance"].InnerText));
                    Mng.I.MeUserInfo.UserTable.attendancecount = byte.Parse(node["attendancecount"].InnerText);

                    completenum++;
                }
            }

            totalnum += attendanceinfo2.Count;


            // 출석 보상 내용들을 모두 받아온다
            XmlNodeList attendanceinfo = document.SelectNodes("server/attendanceinfo");

			// Compensation entries are appended to StoreData.AttendanceCompensationData; nothing
			// in this method clears that list first.
			foreach (XmlNode node in attendanceinfo)
            {

                if (Convert.ToInt64(node["ret"].InnerText) > 0)
                {
                    PAttendance_Compensation _AData = new PAttendance_Compensation();

                    _AData.day = byte.Parse(node["day"].InnerText);
                    _AData.e_num = short.Parse(node["enum"].InnerText);
                    _AData.itemnum = short.Parse(node["itemnum"].InnerText);
                    _AData.count = short.Parse(node["count"].InnerText);

                    Mng.I.StoreData.AttendanceCompensationData.Add(_AData);
                    completenum++;
                }
            }

            totalnum += attendanceinfo.Count;


            // Unlike ReceiveLogin and ReceiveRegister, the mission table is cleared only when at
            // least one mission node is present. A refresh without missions therefore keeps the
            // missions already held.
            XmlNodeList mission = document.SelectNodes("server/mission");
            // 중복 들어 올 수 있으니.
            if (mission.Count != 0)
                // 안전처리 필수!!!
                Mng.I.MeUserInfo.UserTable.MissionData.Clear();

            foreach (XmlNode node in mission)
            {

                if (Convert.ToInt64(node["ret"].InnerText) > 0)
                {

                    PMission_Data _MissionData = new PMission_Data();

                    _MissionData.num = short.Parse(node["num"].InnerText);
                    _MissionData.category = node["category"].InnerText;
                    _MissionData.location = node["location"].InnerText;
                    _MissionData.condition = node["condition"].InnerText;
                    _MissionData.count = int.Parse(node["count"].InnerText);
                    _MissionData.maxcount = int.Parse(node["maxcount"].InnerText);
                    _MissionData.gemreward = int.Parse(node["gemreward"].InnerText);
                    _MissionData.keyword = node["keyword"].InnerText;
                    _MissionData.complete = int.Parse(node["complete"].InnerText);

                    Debug.Log("Mission Num : " + _MissionData.num);

                    Mng.I.MeUserInfo.UserTable.MissionData.Add(_MissionData.num, _MissionData);

                    completenum++;
                }
            }

            totalnum += mission.Count;



            #region 테스트용으로 메일 관련 데이터 처리


            // 안전처리 필수!!!
            Mng.I.MeUserInfo.UserTable.MailStorageList.Clear();

            // The mail storage list was cleared just above even if the reply has no storage nodes,
            // and each entry is keyed by its index.
            XmlNodeList storage = document.SelectNodes("server/storage");
            foreach (XmlNode node in storage)
            {

                if (Convert.ToInt64(node["ret"].InnerText) > 0)
                {
                    PMailbox_Data _MailBoxData = new PMailbox_Data();

                    _MailBoxData.index = long.Parse(node["index"].InnerText);
                    _MailBoxData.user = long.Parse(node["user"].InnerText);
                    _MailBoxData.msg = node["msg"].InnerText;
                    _MailBoxData.who = long.Parse(node["who"].InnerText);
                    // DateTime.Parse reads the date text using the current culture's formats.
                    _MailBoxData.date = DateTime.Parse(node["date"].InnerText);

                    // Each mail carries six attachment slots filled from item1..item6,
                    // item1cnt..item6cnt, coin1..coin6 and gem1..gem6. All 24 children must be
                    // present and numeric or the method throws.
                    _MailBoxData.item[0] = short.Parse(node["item1"].InnerText);
                    _MailBoxData.item[1] = short.Parse(node["item2"].InnerText);
                    _MailBoxData.item[2] = short.Parse(node["item3"].InnerText);
                    _MailBoxData.item[3] = short.Parse(node["item4"].InnerText);
                    _MailBoxData.item[4] = short.Parse(node["item5"].InnerText);
                    _MailBoxData.item[5] = short.Parse(node["item6"].InnerText);

                    _MailBoxData.itemcnt[0] = short.Parse(node["item1cnt"].InnerText);
                    _MailBoxData.itemcnt[1] = short.Parse(node["item2cnt"].InnerText);
                    _MailBoxData.itemcnt[2] = short.Parse(node["item3cnt"].InnerText);
                    _MailBoxData.itemcnt[3] = short.Parse(node["item4cnt"].InnerText);
                    _MailBoxData.itemcnt[4] = short.Parse(node["item5cnt"].InnerText);
                    _MailBoxData.itemcnt[5] = short.Parse(node["item6cnt"].InnerText);

                    _MailBoxData.coin[0] = int.Parse(node["coin1"].InnerText);
                    _MailBoxData.coin[1] = int.Parse(node["coin2"].InnerText);
                    _MailBoxData.coin[2] = int.Parse(node["coin3"].InnerText);
                    _MailBoxData.coin[3] = int.Parse(node["coin4"].InnerText);
                    _MailBoxData.coin[4] = int.Parse(node["coin5"].InnerText);
                    _MailBoxData.coin[5] = int.Parse(node["coin6"].InnerText);

                    _MailBoxData.gem[0] = int.Parse(node["gem1"].InnerText);
                    _MailBoxData.gem[1] = int.Parse(node["gem2"].InnerText);
                    _MailBoxData.gem[2] = int.Parse(node["gem3"].InnerText);
                    _MailBoxData.gem[3] = int.Parse(node["gem4"].InnerText);
                    _MailBoxData.gem[4] = int.Parse(node["gem5"].InnerText);
                    _MailBoxData.gem[5] = int.Parse(node["gem6"].InnerText);

                    _MailBoxData.ticket = short.Parse(node["ticket"].InnerText);

                    // read is parsed as a byte and converted, so 0 means unread and any other
                    // value up to 255 means read.
                    _MailBoxData.read = Convert.ToBoolean(byte.Parse(node["read"].InnerText));

                    Mng.I.MeUserInfo.UserTable.MailStorageList.Add(_MailBoxData.index, _MailBoxData);

                    completenum++;
                }
            }
            totalnum += storage.Count;


            // 안전처리 필수!!!
            Mng.I.MeUserInfo.UserTable.MailAlrimeeList.Clear();

            // This list is also cleared before reading, regardless of how many alrimee nodes
            // arrive.
            XmlNodeList alrimee = document.SelectNodes("server/alrimee");
            foreach (XmlNode node in alrimee)
            {

                if (Convert.ToInt64(node["ret"].InnerText) > 0)
                {
                    PMailbox_Data _MailBoxData = new PMailbox_Data();

                    _MailBoxData.user = long.Parse(node["user"].InnerText);
                    _MailBoxData.msg = node["msg"].InnerText;
                    _MailBoxData.who = long.Parse(node["who"].InnerText);
                    _MailBoxData.character = short.Parse(node["character"].InnerText);

                    _MailBoxData.date = DateTime.Parse(node["date"].InnerText);

                    _MailBoxData.read = Convert.ToBoolean(byte.Parse(node["read"].InnerText));

                    // The key is the running completenum, which already includes every node that
                    // passed earlier in this call. For example, one notice, one att, two missions
                    // and three storage mails give the first alrimee entry key 7 and the next key
                    // 8.
                    Mng.I.MeUserInfo.UserTable.MailAlrimeeList.Add(completenum, _MailBoxData);

                    completenum++;
                }
            }

            totalnum += alrimee.Count;
            #endregion


            // The info section updates ticket with short.Parse, and tickettime and ranking with
            // long.Parse, where ReceiveInfo fills the same fields with Convert.ToInt16 and
            // Convert.ToInt32.
            XmlNodeList invitation_info = document.SelectNodes("server/info");
            foreach (XmlNode node in invitation_info)
            {

                if (Convert.ToInt64(node["ret"].InnerText) > 0)
                {
                    Mng.I.MeUserInfo.UserTable.ticket = short.Parse(node["ticket"].InnerText);
                    Mng.I.MeUserInfo.UserTable.tickettime = long.Parse(node["tickettime"].InnerText);

                    Mng.I.MeUserInfo.UserTable.ranking = long.Parse(node["ranking"].InnerText);


                    completenum++;
                }
            }

            totalnum += invitation_info.Count;



            // Notice nodes always count as complete, so every other section must have all ret
            // values above zero for OnInfoRefreshSuccess.
            if (totalnum == completenum)
            {
                HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnInfoRefreshSuccess);
            }
            else
            {
                HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnInfoRefreshFail);
            }
        }
    }


    /// <summary>
    /// Checks the info_G and info_A sections and changes no state. Both must have every ret above
    /// zero for OnMemberLeaveOk.
    /// </summary>
    public static void ReceiveMemberLeave(string str)
    {

        string receiveddata = (string)JsonReader.Deserialize(str);

        XmlDocument document = new XmlDocument();
        document.XmlResolver = null;
        document.LoadXml(receiveddata.Trim());

        int completenum = 0, totalnum = 0;

        if (document != null)
        {


            XmlNodeList account = document.SelectNodes("server/info_G");
            foreach (XmlNode node in account)
            {
                if (Convert.ToInt64(node["ret"].InnerText) > 0)
                {
                    completenum++;
                }
            }

            totalnum += account.Count;



            XmlNodeList chardata = document.SelectNodes("server/info_A");
            foreach (XmlNode node in chardata)
            {
                if (Convert.ToInt64(node["ret"].InnerText) > 0)
                {
                    completenum++;
                }
            }

            totalnum += chardata.Count;




            if (totalnum == completenum)
            {
                HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnMemberLeaveOk);

                // The return comes after the message and has no further effect, since nothing else
                // follows in the method.
                return;
            }
            else
            {
                HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnMemberLeaveFail);
            }
        }
    }

    /// <summary>
    /// Reads only the info section and stores its gcmonoff value as the push on/off flag.
    /// </summary>
    public static void ReceiveGCMOnOff(string str)
    {

        string receiveddata = (string)JsonReader.Deserialize(str);

        XmlDocument document = new XmlDocument();
        document.XmlResolver = null;
        document.LoadXml(receiveddata.Trim());

        int completenum = 0, totalnum = 0;

        if (document != null)
        {
            XmlNodeList info_list = document.SelectNodes("server/info");
            foreach (XmlNode node in info_list)
            {

                if (Convert.ToInt64(node["ret"].InnerText) > 0)
                {
                    // 0 stores false and any other number stores true. This happens only for nodes
                    // whose ret is above zero, so a failing reply leaves the flag as it was.
                    Mng.I.bGCMOnOffFlag = Convert.ToBoolean(int.Parse(node["gcmonoff"].InnerText));

                    completenum++;
                }
            }
            totalnum += info_list.Count;


            if (totalnum == completenum)
            {
                HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnGCMOnOffOk);
            }
            else
            {
                HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnGCMOnOffFail);
            }
        }
    }
}
