/*
 * Sends friend requests to the game server and hands each reply to the matching PFriendsResponse
 * handler. A public Send method serializes its arguments to JSON and starts a coroutine. The
 * coroutine builds a POST through wwwdata, runs CheckProgress alongside it to show a loading
 * indicator, and yields until the transfer ends. A finished request with no error passes its text
 * to the handler; any other outcome sends an error message through HEtcMng.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using JsonFx.Json;
using GameCommon;

public class PFriendsRequest : MonoBehaviour
{

    /// <summary>
    /// Holds the most recent URL built by wwwdata.
    /// </summary>
    public string url_Path = string.Empty;

    float duration;

    private float connectionTimeOut = 0.5f;

    public void SendFriendAddAll()
    {
        // The shared installed-friend list is rebuilt from scratch on each call, starting with the
        // user's own number.
        HEtcMng.I.InsalledFriendList.Clear();

        // 시작하면 넣는다. 자신도 넣어준다.. 서버에서는 예외처리 해줘야 한다.
        HEtcMng.I.InsalledFriendList.Add(Mng.I.MeUserInfo.UserTable.user.ToString());

        // Only friends marked installed and not already in the user's FriendList are added, by
        // their dictionary key. For example, 5 installed friends of whom 2 are already friends
        // give a sent list of 4 ids, the user's own first.
        foreach (KeyValuePair<string, HFriendInfo> Friend in HFBookMng.I.FBFriendInfoDicList)
        {
            // 모두 보내면 서버에서 상대를 넣으면서, 체크한다.
            if (Friend.Value.bInstalled == true && !Mng.I.MeUserInfo.UserTable.FriendList.ContainsKey(Friend.Key))
            {
                HEtcMng.I.InsalledFriendList.Add(Friend.Key);
            }
        }

        // The list is sent as a JSON array of strings.
        string sendData = JsonWriter.Serialize(HEtcMng.I.InsalledFriendList);
        SendFriendAddALL(sendData);
    }



    public void SendFriendAddALL(string str)
    {
        StartCoroutine(SendFriendAddALLData(str));
    }

    IEnumerator SendFriendAddALLData(string data)
    {
        // CheckProgress is started before the yield so the loading indicator covers the whole
        // transfer.
        WWW www = wwwdata(data, "friend/friend_add_all.php");
        StartCoroutine(CheckProgress(www, "SendFriendAddALLData"));

        yield return www;

        // Only a finished request with no error reaches the response handler; network errors go to
        // OnFriendAddAllError instead.
        if (www != null && www.isDone && www.error == null)
        {
            PFriendsResponse.ReceiveFriendAddALL(www.text);
        }
        else
        {
            HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnFriendAddAllError);
        }
    }


    public void SendFriendInfo(string user)
    {
        Dictionary<string, string> dic_temp = new Dictionary<string, string>();

        dic_temp.Add("deviceid", HFBookMng.I.sDeviceID);
        dic_temp.Add("user", user);

        // The dictionary is serialized before StartCoroutine runs, so clearing it afterwards does
        // not change the data sent.
        StartCoroutine(SendFriendInfoData(JsonWriter.Serialize(dic_temp)));



        dic_temp.Clear();

    }
    IEnumerator SendFriendInfoData(string data)
    {

        WWW www = wwwdata(data, "friend/friend_info.php");
        StartCoroutine(CheckProgress(www, "SendFriendInfoData"));

        yield return www;

        // 혹시 모르니 체크
        if (www != null && www.isDone && www.error == null)
        {
            PFriendsResponse.ReceiveFriendInfo(www.text);


        }
        else
        {
            HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnFriendInfoError);

        }

    }

    public void SendFriendSelect(string user, string selectuser)
    {
        Dictionary<string, string> dic_temp = new Dictionary<string, string>();

        dic_temp.Add("deviceid", HFBookMng.I.sDeviceID);
        dic_temp.Add("user", user);
        dic_temp.Add("selectuser", selectuser);

        StartCoroutine(SendFriendSelectData(JsonWriter.Serialize(dic_temp)));
        dic_temp.Clear();

    }


    IEnumerator SendFriendSelectData(string data)
    {

        WWW www = wwwdata(data, "friend/friend_select.php");
        StartCoroutine(CheckProgress(www, "SendFriendSelectData"));

        yield return www;

        // 혹시 모르니 체크
        if (www != null && www.isDone && www.error == null)
        {
            PFriendsResponse.ReceiveFriendSelect(www.text);
        }
        else
        {
            HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnFriendSelectError);

        }

    }


    public void SendFriendTicketSend(string user, string selectuser)
    {
        Dictionary<string, string> dic_temp = new Dictionary<string, string>();

        dic_temp.Add("deviceid", HFBookMng.I.sDeviceID);
        dic_temp.Add("user", user);
        dic_temp.Add("whoindex", selectuser);

        StartCoroutine(SendFriendTicketSendData(JsonWriter.Serialize(dic_temp)));
        dic_temp.Clear();

    }


    IEnumerator SendFriendTicketSendData(string data)
    {

        WWW www = wwwdata(data, "friend/friend_ticket_send.php");
        StartCoroutine(CheckProgress(www, "SendFriendTicketSendData"));

        yield return www;

        // 혹시 모르니 체크
        if (www != null && www.isDone && www.error == null)
        {
            PFriendsResponse.ReceiveFriendTicketSend(www.text);
        }
        else
        {
            HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnFriendTicketSendError);

        }

    }


    public void SendFriendInviteTicket(string user, string name)
    {
        Dictionary<string, string> dic_temp = new Dictionary<string, string>();

        dic_temp.Add("deviceid", HFBookMng.I.sDeviceID);
        dic_temp.Add("user", user);
        dic_temp.Add("name", name);

        StartCoroutine(SendFriendInviteTicketData(JsonWriter.Serialize(dic_temp)));
        dic_temp.Clear();

    }


    IEnumerator SendFriendInviteTicketData(string data)
    {

        WWW www = wwwdata(data, "friend/friend_invite_ticket.php");
        StartCoroutine(CheckProgress(www, "SendFriendInviteTicketData"));

        yield return www;
        // 혹시 모르니 체크
        if (www != null && www.isDone && www.error == null)
        {
            PFriendsResponse.ReceiveFriendInviteTicket(www.text);
        }
        else
        {
            HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnFriendInviteSendError);

        }

    }

    /// <summary>
    /// Passing a request body makes WWW send a POST. Content-Length is the UTF-8 byte count, which
    /// differs from the character count for non-ASCII text.
    /// </summary>
    WWW wwwdata(string data, string url)
    {

        System.Text.Encoding encoding = new System.Text.UTF8Encoding();

        Hashtable headers = new Hashtable();
        headers.Add("Content-Type", "text/json");
        headers.Add("Content-Length", encoding.GetByteCount(data));

        // Random.Range with int arguments excludes the upper bound, so temRand runs from 0 to
        // 99998 and successive requests get different URLs.
        url_Path = "http://203.0.113.10:26259/shootingfesta/" + url + "?temRand=" + UnityEngine.Random.Range(0, 99999);

        WWW www = new WWW(url_Path, encoding.GetBytes(data), headers);

        return www;
    }

    /// <summary>
    /// Checks twice a second, so the loading indicator can stay up to half a second after the
    /// transfer has finished.
    /// </summary>
    IEnumerator CheckProgress(WWW www, string msg)
    {
        HPrefabMng.I.CreateLoadingPrefab(false, true, "PopupOffset_IV");

        while (!www.isDone)
        {
            
            yield return new WaitForSeconds(0.5f);
        }

        HPrefabMng.I.DestroyLoadingPrefab();
    }
}
