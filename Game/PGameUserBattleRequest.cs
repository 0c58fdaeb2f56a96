/*
 * Sends user-battle start, result and connect calls to the game server as UTF-8 JSON POST bodies
 * and passes each reply to the matching static handler in PGameUserBattleResponse. Each public
 * Send method builds a parameter dictionary holding the device ID, serializes it and starts a
 * coroutine. That coroutine builds the request through wwwdata and starts CheckProgress alongside
 * it to show a loading overlay. It then waits for the request and either hands over the reply text
 * or sends an error message through HEtcMng.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using GameCommon;
using JsonFx.Json;

// 유저대전 게임(요청부분)

public class PGameUserBattleRequest : MonoBehaviour
{
	/// <summary>
	/// Overwritten by every wwwdata call, so it holds the URL of the most recently built request,
	/// whichever Send method built it.
	/// </summary>
	public string url_Path = string.Empty;

	public PGameUserBattleRequest()
	{}

	public void SendUserBattleStart(string user)
	{
		Dictionary<string, string> parsDic = new Dictionary<string, string>();
		parsDic.Add("deviceid", HFBookMng.I.sDeviceID);
		parsDic.Add("user", user);

		// The JSON string is produced before StartCoroutine runs, so clearing the dictionary on
		// the next line does not change the sent body.
		StartCoroutine(SendUserBattleStartData(JsonWriter.Serialize(parsDic)));
		parsDic.Clear();
	}

	private IEnumerator SendUserBattleStartData(string data)
	{
		WWW www = wwwdata(data, "userbattle/user_battle_game_start.php");

		StartCoroutine(CheckProgress(www, "SendUserBattleStartData"));

		yield return www;

		if(www != null)
		{
			// A request that finished with an error string sends the error message, and the
			// response handler is not called.
			if(www.isDone && www.error == null)
				PGameUserBattleResponse.ReceiveUserBattleStart(www.text);
			else
				HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnUserBattleGameStartError);
		}
	}

	public void SendUserBattleResult(string user, int iswin)
	{
		Dictionary<string, string> parsDic = new Dictionary<string, string>();
		parsDic.Add("deviceid", HFBookMng.I.sDeviceID);
		parsDic.Add("user", user);
		parsDic.Add("iswin", iswin.ToString());

		StartCoroutine(SendUserBattleResultData(JsonWriter.Serialize(parsDic)));
		parsDic.Clear();
	}

	private IEnumerator SendUserBattleResultData(string data)
	{
		WWW www = wwwdata(data, "userbattle/user_battle_game_result.php");

		StartCoroutine(CheckProgress(www, "SendUserBattleResultData"));

		yield return www;

		if(www != null)
		{
			if(www.isDone && www.error == null)
				PGameUserBattleResponse.ReceiveUserBattleResult(www.text);
			else
				HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnUserBattleGameResultError);
		}
	}

	public void SendUserBattleConnect(string user)
	{
		Dictionary<string, string> parsDic = new Dictionary<string, string>();
		parsDic.Add("deviceid", HFBookMng.I.sDeviceID);
		parsDic.Add("user", user);

		StartCoroutine(SendUserBattleConnectData(JsonWriter.Serialize(parsDic)));
		parsDic.Clear();
	}

	private IEnumerator SendUserBattleConnectData(string data)
	{
		WWW www = wwwdata(data, "userbattle/user_battle_game_connect.php");

		StartCoroutine(CheckProgress(www, "SendUserBattleConnectData"));

		yield return www;

		if(www != null)
		{
			if(www.isDone && www.error == null)
				PGameUserBattleResponse.ReceiveUserBattleConnect(www.text);
			else
				HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnUserBattleGameConnectError);
		}
	}

	private WWW wwwdata(string data, string url)
	{
		Encoding utf8 = new UTF8Encoding();
		Hashtable hash = new Hashtable();
		hash.Add("Content-Type", "text/json");
		hash.Add("Content-Length", utf8.GetByteCount(data));

		// Appends a random integer from 0 to 99998 (Unity's int Range excludes the max), so
		// consecutive request URLs usually differ.
		url_Path = "http://203.0.113.10:26259/shootingfesta/"+ url +"?temRand=" + Random.Range(0, 99999);

		WWW www = new WWW(url_Path, utf8.GetBytes(data), hash);

		return www;
	}

	private IEnumerator CheckProgress(WWW www, string msg)
	{
		HPrefabMng.I.CreateLoadingPrefab(false, true, "PopupOffset_IV");

		// Polls every 0.1 s, so the overlay can stay up for up to one interval after the request
		// completes.
		while(!www.isDone)
		{
			yield return new WaitForSeconds(0.1f);
		}

		HPrefabMng.I.DestroyLoadingPrefab();
	}
}
