/*
 * Sends adventure-mode requests (start, result, ranking) to a game server over HTTP and hands the
 * replies to PAdventureResponse. Each public Send method builds a string dictionary holding the
 * device id and user, serializes it to JSON and starts a coroutine. That coroutine builds a POST
 * through wwwdata and starts CheckProgress, which shows a loading popup until the request
 * finishes. It then waits on the request and routes its text to the matching response handler, or
 * sends a matching error message when the request failed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using JsonFx.Json;
using System;
using System.Text;
using GameCommon;

public class PAdventureRequest : MonoBehaviour
{
    

    /// <summary>
    /// Holds the full URL of the most recent request; wwwdata overwrites it on every call.
    /// </summary>
    public string url_Path = string.Empty;
	
	
	
	public void SendAdventureStart(string user, string skill1, string skill2, string skill3, string skill4, string skill5)
	{	
		Dictionary<string,string> jsonObject = new Dictionary<string, string>();
		jsonObject.Add("deviceid", HFBookMng.I.sDeviceID);
		jsonObject.Add("user", user);

		// The skill arguments are already strings, so ToString returns the same value; a null
		// skill throws NullReferenceException before any request is sent.
		jsonObject.Add("skill1", skill1.ToString());
		jsonObject.Add("skill2", skill2.ToString());
		jsonObject.Add("skill3", skill3.ToString());
		jsonObject.Add("skill4", skill4.ToString());
		jsonObject.Add("skill5", skill5.ToString());

		// The body is serialized before the coroutine starts, so clearing the dictionary
		// afterwards does not change what is sent.
		StartCoroutine(SendAdventureStartData(JsonWriter.Serialize(jsonObject)));
		
		jsonObject.Clear();
	}
	
	private IEnumerator SendAdventureStartData(string data)
	{
		// CheckProgress runs as a separate coroutine, so the loading popup is removed whichever
		// branch below runs.
		WWW www = wwwdata(data, "adventure/adventure_game_start.php");
		StartCoroutine(CheckProgress(www, "SendAdventureStartData"));
		
		yield return www;
		
		if (null == www)
			yield break;
		
		// A transport or HTTP failure leaves error non-null, so the reply text is not parsed and
		// the start error message is sent instead.
		if (true == www.isDone && null == www.error) {
			PAdventureResponse.ReceiveAdventureStart(www.text);
		} else {
			HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnAdventureStartError);
		}
	}
	
	
	
    
	public void SendAdventureResult(string user, int itemcount, int totalscore, int KillCount)
	{	
		Dictionary<string,string> jsonObject = new Dictionary<string, string>();
		jsonObject.Add("deviceid", HFBookMng.I.sDeviceID);
		jsonObject.Add("user", user);

		// Integer counts are sent as decimal strings, so a totalscore of 1500 becomes "1500" in
		// the JSON.
		jsonObject.Add("itemcount", itemcount.ToString());
		jsonObject.Add("totalscore", totalscore.ToString());
		jsonObject.Add("kill", KillCount.ToString());

		StartCoroutine(SendAdventureResultData(JsonWriter.Serialize(jsonObject)));
		
		jsonObject.Clear();
	}
	
	private IEnumerator SendAdventureResultData(string data)
	{
		WWW www = wwwdata(data, "adventure/adventure_game_result.php");
		StartCoroutine(CheckProgress(www, "SendAdventureResultData"));
		
		yield return www;
		
		if (null == www)
			yield break;
		
		if (true == www.isDone && null == www.error) {
			PAdventureResponse.ReceiveAdventureResult(www.text);
		} else {
			HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnAdventureResultError);
		}
	}
	
	

	public void SendAdventureRanking(string user)
	{	
		Dictionary<string,string> jsonObject = new Dictionary<string, string>();
		jsonObject.Add("deviceid", HFBookMng.I.sDeviceID);
		jsonObject.Add("user", user);

		StartCoroutine(SendAdventureRankingData(JsonWriter.Serialize(jsonObject)));

		jsonObject.Clear();
	}
	
	private IEnumerator SendAdventureRankingData(string data)
	{
		WWW www = wwwdata(data, "adventure/adventure_game_ranking.php");
		StartCoroutine(CheckProgress(www, "SendAdventureRankingData"));
		
		yield return www;
		
		if (null == www)
			yield break;
		
		if (true == www.isDone && null == www.error) {
			PAdventureResponse.ReceiveAdventureRanking(www.text);
		} else {
			HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnAdventureRankingError);
		}
	}
	
	
	
	
	private WWW wwwdata( string data, string url )
	{
		System.Text.Encoding encoding = new System.Text.UTF8Encoding(); 		
		Hashtable headers = new Hashtable();
		headers.Add("Content-Type","text/json");
		// Content-Length counts UTF-8 bytes, not characters, so non-ASCII user names still match
		// the body that GetBytes produces below.
		headers.Add("Content-Length", encoding.GetByteCount(data));
		
		// The temRand value is 0 to 99998, because Random.Range with int arguments excludes its
		// maximum; it makes most URLs differ, so a cached earlier response is less likely to be
		// returned.
		url_Path = "http://203.0.113.10:26259/shootingfesta/" + url + "?temRand=" + UnityEngine.Random.Range(0,99999);
		WWW www = new WWW( url_Path, encoding.GetBytes(data),headers);
		
		return www;
	}
	private IEnumerator CheckProgress(WWW www, string msg)
	{
		HPrefabMng.I.CreateLoadingPrefab(false, true, "PopupOffset_IV");
		
		// Polls every 0.1 seconds instead of yielding on the request itself; if the request never
		// finishes, the popup is never destroyed.
		while(true != www.isDone) {
			yield return new WaitForSeconds(0.1f);
		}
		
		HPrefabMng.I.DestroyLoadingPrefab();
	}
	
}
