/*
 * Sends account and log requests to the game server. Each public Send method packs its fields into
 * a string dictionary, serializes it to JSON and starts a paired coroutine. The coroutine posts
 * the JSON through wwwdata and starts CheckProgress, which shows a loading popup while the request
 * runs, then waits for the reply. On success it hands the body to the matching
 * PAuthenticationResponse handler; on failure it sends an error message through HEtcMng. Logout
 * and log requests do not pass their reply on.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using GameCommon;
using JsonFx.Json;
using UnityEngine;

public class PAuthenticationRequest : MonoBehaviour
{
    /// <summary>
    /// Holds the URL of the latest request. Each wwwdata call overwrites it.
    /// </summary>
    private string url_Path = string.Empty;
    #region SetData
    public void SendLogin(string id, string version)
    {
        var dic = new Dictionary<string, string>();
        dic.Add("fbid", id);
        dic.Add("version", version);
        dic.Add("deviceid", HFBookMng.I.sDeviceID);
        dic.Add("gcm", HFBookMng.I.sPhoneRegistrationID);

        // The JSON string is built before the coroutine starts, so clearing the dictionary
        // afterwards does not change the request.
        StartCoroutine(SendLoginData(JsonWriter.Serialize(dic)));

        dic.Clear();
        dic = null;
    }

    IEnumerator SendLoginData(string data)
    {
        var www = wwwdata(data, "authentication/authentication_login.php");
        StartCoroutine(CheckProgress(www, "SendLoginData"));

        yield return www;

        // A request succeeds only when it has finished with no transport error. Its text then goes
        // to the response class; otherwise the login error message is sent.
        if ((www != null) && (www.isDone) && (www.error == null))
        {
            PAuthenticationResponse.ReceiveLogin(www.text);
        }
        else
        {
            HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnLoginError);
        }

        StopCoroutine("SendLoginData");
    }

    public void SendLogout(string user)
    {
        var dic = new Dictionary<string, string>();
        dic.Add("user", user);

        StartCoroutine(SendLogoutData(JsonWriter.Serialize(dic)));

        dic.Clear();
        dic = null;
    }

    IEnumerator SendLogoutData(string data)
    {
        var www = wwwdata(data, "authentication/authentication_logout.php");
        StartCoroutine(CheckProgress(www, "SendLogoutData"));

        yield return www;

        // A successful logout needs no further handling, so only failures are reported.
        if ((www != null) && (www.isDone) && (www.error == null))
        {
        }
        else
        {
            HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnLogoutError);
        }

        StopCoroutine("SendLogoutData");
    }

    public void SendRegister(string id, string name, string email, short character, string nick, string gcm)
    {
        var dic = new Dictionary<string, string>();
        dic.Add("fbid", id);
        dic.Add("fbname", name);
        dic.Add("fbemail", email);
        dic.Add("character", character.ToString());
        dic.Add("nick", nick);
        dic.Add("gcm", gcm);
        dic.Add("deviceid", HFBookMng.I.sDeviceID);

        StartCoroutine(SendRegisterData(JsonWriter.Serialize(dic)));

        dic.Clear();
    }

    IEnumerator SendRegisterData(string data)
    {
        var www = wwwdata(data, "authentication/authentication_register.php");
        StartCoroutine(CheckProgress(www, "SendRegisterData"));

        yield return www;

        if ((www != null) && (www.isDone) && (www.error == null))
        {
            PAuthenticationResponse.ReceiveRegister(www.text);
        }
        else
        {
            HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnRegisterError);
        }

        StopCoroutine("SendRegisterData");
    }

    public void SendInfo(string user)
    {
        // Unlike the other senders, SendInfo shows a loading popup itself before building the
        // request.
        HPrefabMng.I.CreateLoadingPrefab(false, true, "PopupOffset_IV");

        var dic = new Dictionary<string, string>();
        dic.Add("deviceid", HFBookMng.I.sDeviceID);
        dic.Add("user", user);

        StartCoroutine(SendInfoData(JsonWriter.Serialize(dic)));

        dic.Clear();
    }

    IEnumerator SendInfoData(string data)
    {
        var www = wwwdata(data, "authentication/user_info_account.php");
        StartCoroutine(CheckProgress(www, "SendInfoData"));
        yield return www;

        if ((www != null) && (www.isDone) && (www.error == null))
        {
            PAuthenticationResponse.ReceiveInfo(www.text);
        }
        else
        {
            HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnUserInfoError);
        }

        StopCoroutine("SendInfoData");
    }

    public void SendInfoRefresh(string user)
    {
        var dic = new Dictionary<string, string>();
        dic.Add("deviceid", HFBookMng.I.sDeviceID);
        dic.Add("user", user);

        StartCoroutine(SendInfoRefreshData(JsonWriter.Serialize(dic)));

        dic.Clear();
    }

    IEnumerator SendInfoRefreshData(string data)
    {
        var www = wwwdata(data, "authentication/info_refresh.php");
        StartCoroutine(CheckProgress(www, "SendInfoRefreshData"));

        yield return www;

        if ((www != null) && (www.isDone) && (www.error == null))
        {
            PAuthenticationResponse.ReceiveInfoRefresh(www.text);
        }
        else
        {
            HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnInfoRefreshError);
        }

        StopCoroutine("SendInfoRefreshData");
    }

    public void SendMemberLeave(string id, string user)
    {
        var dic = new Dictionary<string, string>();
        dic.Add("fbid", id);
        dic.Add("user", user);
        dic.Add("deviceid", HFBookMng.I.sDeviceID);

        StartCoroutine(SendMemberLeaveData(JsonWriter.Serialize(dic)));

        dic.Clear();
    }

    IEnumerator SendMemberLeaveData(string data)
    {
        var www = wwwdata(data, "authentication/authentication_member_leave.php");
        StartCoroutine(CheckProgress(www, "SendMemberLeaveData"));

        yield return www;

        if ((www != null) && (www.isDone) && (www.error == null))
        {
            PAuthenticationResponse.ReceiveMemberLeave(www.text);
        }
        else
        {
            HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnMemberLeaveError);
        }

        StopCoroutine("SendMemberLeaveData");
    }

    /// <summary>
    /// Response handlers call this to report parse failures, passing the user id and a message that
    /// names the failing section.
    /// </summary>
    public void SendLogFail(string user, string log)
    {
        var dic = new Dictionary<string, string>();
        dic.Add("user", user);
        dic.Add("log", log);

        StartCoroutine(SendLogFailData(JsonWriter.Serialize(dic)));

        dic.Clear();
    }

    IEnumerator SendLogFailData(string data)
    {
        var www = wwwdata(data, "log/log.php");
        StartCoroutine(CheckProgress(www, "SendLogFailData"));

        yield return www;

        // The log request's reply is not used, and its failures are not reported.
        if ((www != null) && (www.isDone) && (www.error == null))
        {
        }
    }

    public void SendGCMOnOff(string user)
    {
        var dic = new Dictionary<string, string>();
        dic.Add("user", user);
        dic.Add("deviceid", HFBookMng.I.sDeviceID);

        StartCoroutine(SendGCMOnOffData(JsonWriter.Serialize(dic)));

        dic.Clear();
        dic = null;
    }

    IEnumerator SendGCMOnOffData(string data)
    {
        var www = wwwdata(data, "authentication/gcm_on_off.php");
        StartCoroutine(CheckProgress(www, "SendGCMOnOffData"));

        yield return www;

        if ((www != null) && (www.isDone) && (www.error == null))
        {
            PAuthenticationResponse.ReceiveGCMOnOff(www.text);
        }
        else
        {
            HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnGCMOnOffError);
        }

        StopCoroutine("SendGCMOnOffData");
    }
    #endregion

    #region Function
    /// <summary>
    /// Builds a POST request whose body is the UTF-8 bytes of the JSON. Content-Length is the UTF-8
    /// byte count, not the character count, so non-ASCII text is sized correctly.
    /// </summary>
    private WWW wwwdata(string data, string url)
    {
        var encoding = new UTF8Encoding();
        var headers = new Hashtable();
        headers.Add("Content-Type", "text/json");
        headers.Add("Content-Length", encoding.GetByteCount(data));

        // The integer Random.Range excludes its upper bound, so temRand is 0 to 99998. This makes
        // repeated calls to the same endpoint use differing URLs.
        url_Path = "http://203.0.113.57:26259/shootingfesta/" + url + "?temRand=" + Random.Range(0, 99999);

        var www = new WWW(url_Path, encoding.GetBytes(data), headers);
        return www;
    }
    #endregion

    private float duration = 0.0f;
    private float connectionTimeOut = 0.5f;
    /// <summary>
    /// Shows a loading popup and checks every 0.1 seconds until the request finishes, then removes
    /// the popup. It runs alongside the request coroutine and has no time limit of its own.
    /// </summary>
    IEnumerator CheckProgress(WWW www, string msg)
    {
        HPrefabMng.I.CreateLoadingPrefab(false, true, "PopupOffset_IV");

        while (www.isDone == false)
        {
            yield return new WaitForSeconds(0.1f);
        }

        HPrefabMng.I.DestroyLoadingPrefab();
    }
}
