/*
 * Sends battle requests to the game server and hands the replies on. Each public Send method
 * builds string parameters, always starting with the device id, and serializes them to JSON. It
 * then starts a coroutine that posts the JSON through wwwdata. Alongside, CheckProgress shows a
 * loading popup until the request is done. The reply text then goes to the matching
 * PGameBattleResponse handler, or a matching error message is sent through HEtcMng.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using GameCommon;
using UnityEngine;
using JsonFx.Json;

public class PGameBattleRequest : MonoBehaviour
{
	/// <summary>
	/// Overwritten by every wwwdata call, so it holds the address of the most recently built
	/// request.
	/// </summary>
	public string url_Path = string.Empty;
	
	/*순위 가져오기*/
	public void SendBattleRanking(string user)
	{
		Dictionary<string, string> Parameters = new Dictionary<string, string>();
		
		Parameters.Add("deviceid", HFBookMng.I.sDeviceID);
		Parameters.Add("user", user);
		
		// The JSON string is complete before the coroutine starts, so clearing the dictionary
		// afterwards does not change what is sent.
		StartCoroutine(SendBattleRankingData(JsonWriter.Serialize(Parameters)));
		
		Parameters.Clear();
	}
	IEnumerator SendBattleRankingData(string data)
	{
		WWW www = wwwdata(data, "battle/battle_game_ranking.php");
		
		// Runs as a separate coroutine so the loading popup stays up while this one waits on the
		// same request.
		StartCoroutine(CheckProgress(www,"SendBattleRankingData"));
		
		yield return www;
		
		if(www == null)
		{}
		else if(www.isDone && www.error == null)
		{
			PGameBattleResponse.ReceiveBattleRanking(www.text);	
		}
		else
		{
			// Any finished request with an error lands here, and the ranking reply handler is not
			// called.
			HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnBattleGameRankingError);
		}
	}
	
	/*다음보스선택*/
	public void SendBattleSelect(string user, string selectuser)
	{
		Dictionary<string, string> Parameters = new Dictionary<string, string>();
		
		Parameters.Add("deviceid", HFBookMng.I.sDeviceID);
		Parameters.Add("user", user);
		Parameters.Add("selectuser", selectuser);
		
		StartCoroutine(SendBattleSelectData(JsonWriter.Serialize(Parameters)));
		
		Parameters.Clear();
	}
	IEnumerator SendBattleSelectData(string data)
	{
		WWW www = wwwdata(data, "battle/battle_game_select.php");
		
		StartCoroutine(CheckProgress(www,"SendBattleSelectData"));
		
		yield return www;
		
		if(www == null)
		{}
		else if(www.isDone && www.error == null)
		{
			PGameBattleResponse.ReceiveBattleSelect(www.text);	
		}
		else
		{
			HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnBattleGameSelectError);
		}
	}
	
	/*게임시작*/
	public void SendBattleStart(string user, string aiuser)
	{
		Dictionary<string, string> Parameters = new Dictionary<string, string>();
		
		Parameters.Add("deviceid", HFBookMng.I.sDeviceID);
		Parameters.Add("user", user);
		Parameters.Add("aiuser", aiuser);
		
		StartCoroutine(SendBattleStartData(JsonWriter.Serialize(Parameters)));
		
		Parameters.Clear();
	}
	IEnumerator SendBattleStartData(string data)
	{
		WWW www = wwwdata(data, "battle/battle_game_start.php");
		
		StartCoroutine(CheckProgress(www,"SendBattleStartData"));
		
		yield return www;
		
		if(www == null)
		{}
		else if(www.isDone && www.error == null)
		{
			PGameBattleResponse.ReceiveBattleStart(www.text);	
		}
		else
		{
			HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnBattleGameStartError);
		}
		
	}
	
	/*게임시작 친구*/
	public void SendBattleFriendStart(string user, string aiuser)
	{
		Dictionary<string, string> Parameters = new Dictionary<string, string>();
		
		Parameters.Add("deviceid", HFBookMng.I.sDeviceID);
		Parameters.Add("user", user);
		Parameters.Add("aiuser", aiuser);
		
		StartCoroutine(SendBattleFriendStartData(JsonWriter.Serialize(Parameters)));
		
		Parameters.Clear();
	}
	IEnumerator SendBattleFriendStartData(string data)
	{
		WWW www = wwwdata(data, "battle/battle_game_friend_start.php");
		
		StartCoroutine(CheckProgress(www,"SendBattleFriendStartData"));
		
		yield return www;
		
		if(www == null)
		{}
		else if(www.isDone && www.error == null)
		{
			PGameBattleResponse.ReceiveBattleFriendStart(www.text);	
		}
		else
		{
			HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnBattleGameFriendStartError);
		}
		
	}
	
	/*결과*/
	public void SendBattleResult(string user, string aiuser, int totalscore, int coin, int iswin)
	{
		Dictionary<string, string> Parameters = new Dictionary<string, string>();
		
		Parameters.Add("deviceid", HFBookMng.I.sDeviceID);
		Parameters.Add("user", user);
		Parameters.Add("aiuser", aiuser);
		// The dictionary holds only strings, so numbers go as text; for example, iswin 1 is sent
		// as "1".
		Parameters.Add("totalscore", totalscore.ToString());
		Parameters.Add("coin", coin.ToString());
		Parameters.Add("iswin", iswin.ToString());
		
		
		
		StartCoroutine(SendBattleResultData(JsonWriter.Serialize(Parameters)));
		
		Parameters.Clear();
	}
	IEnumerator SendBattleResultData(string data)
	{
		WWW www = wwwdata(data, "battle/battle_game_result.php");
		
		StartCoroutine(CheckProgress(www,"SendBattleResultData"));
		
		yield return www;
		
		if(www == null)
		{}
		else if(www.isDone && www.error == null)
		{
			PGameBattleResponse.ReceiveBattleResult(www.text);	
		}
		else
		{
			HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnBattleGameResultError);
			// Only this error branch disposes the request; the other coroutines leave it as it is.
			www.Dispose();
			www = null;
		}	
	}
	
	/*WWW 보내기 Create*/
	WWW wwwdata(string data, string url)
	{
		// The same encoding gives both the header length and the body bytes, so the two always
		// agree.
		System.Text.Encoding encoding = new System.Text.UTF8Encoding();
		Hashtable headers = new Hashtable();
		headers.Add("Content-Type", "text/json");
		// Counts UTF-8 bytes, not characters: a two-byte character such as "é" adds 2.
		headers.Add("Content-Length", encoding.GetByteCount(data));
		// Random.Range with int bounds excludes the upper bound, so the number is 0 to 99998, and
		// successive requests usually get different URLs.
		url_Path = "http://203.0.113.57:26259/shootingfesta/" + url + "?temRand=" + UnityEngine.Random.Range(0, 99999);
		WWW responseData = new WWW(url_Path, encoding.GetBytes(data), headers);
		
		return responseData;
		
	}
	
	/// <summary>
	/// Polls every 0.1 seconds instead of every frame. The popup is created before the loop and
	/// destroyed once isDone is true, whether or not the request succeeded.
	/// </summary>
	IEnumerator CheckProgress(WWW www,string msg)
	{        
		HPrefabMng.I.CreateLoadingPrefab(false, true, "PopupOffset_IV");
	    while (!www.isDone)
	    {
	        yield return new WaitForSeconds(0.1f);
	    }  
		HPrefabMng.I.DestroyLoadingPrefab();
	}
}
