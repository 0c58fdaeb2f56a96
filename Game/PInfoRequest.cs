/*
 * Requests the shop reference tables (characters and skins, character levels, coin/gem/ticket
 * packs, items/skills/enchants, accessories) from the game server and passes each reply to the
 * matching PInfoResponse handler. Every public Send method posts an empty JSON object through a
 * coroutine. That coroutine builds the request in wwwdata and runs CheckProgress in parallel to
 * show a loading overlay. It then waits and either hands the reply text over or sends that table's
 * error message through HEtcMng.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using GameCommon;
using JsonFx.Json;

// 정보(요청부분)

public class PInfoRequest : MonoBehaviour 
{
	/// <summary>
	/// Rewritten by each wwwdata call, so it holds the URL of the last request built by any Send
	/// method.
	/// </summary>
	public string url_Path = string.Empty;
	private float duration = 0;
	private float connectionTimeOut = 0.5f;	// 타임 아웃

	public PInfoRequest()
	{}
	
	// 스킨
	
	public void SendShopCharacterSkin()
	{
		// Nothing is added, so the serialized body is the empty JSON object "{}" and
		// Content-Length comes to 2 bytes.
		Dictionary<string, string> parsDic = new Dictionary<string, string>();
		
		// The body string is built before the coroutine starts, which is why clearing the
		// dictionary next has no effect on what is sent.
		StartCoroutine(SendShopCharacterSkinData(JsonWriter.Serialize(parsDic)));
		parsDic.Clear();
	}
	
	private IEnumerator SendShopCharacterSkinData(string data)
	{
		WWW www = wwwdata(data, "info/character_skin_info.php");

		StartCoroutine(CheckProgress(www, "SendShopCharacterSkinData"));
		
		yield return www;
		
		// The response handler runs only when the request finished without an error string; every
		// other outcome sends this table's error message.
		if(www != null && www.isDone && www.error == null)
			PInfoResponse.ReceiveShopCharacterSkin(www.text);
		else
			HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnShopCharacterSkinError);
	}
	
	public void SendShopCharacterLevel()
	{
		Dictionary<string, string> parsDic = new Dictionary<string, string>();
		
		StartCoroutine(SendShopCharacterLevelData(JsonWriter.Serialize(parsDic)));
		parsDic.Clear();
	}
	
	private IEnumerator SendShopCharacterLevelData(string data)
	{
		WWW www = wwwdata(data, "info/character_level_info.php");

		StartCoroutine(CheckProgress(www, "SendShopCharacterLevelData"));
		
		yield return www;
		
		if(www != null && www.isDone && www.error == null)
			PInfoResponse.ReceiveShopCharacterLevel(www.text);
		else
			HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnShopCharacterLevelError);
	}

	public void SendShopCoinGemTicket()
	{
		Dictionary<string, string> parsDic = new Dictionary<string, string>();
		
		StartCoroutine(SendShopCoinGemTicketData(JsonWriter.Serialize(parsDic)));
		parsDic.Clear();
	}
	
	private IEnumerator SendShopCoinGemTicketData(string data)
	{
		WWW www = wwwdata(data, "info/coin_gem_ticket_info.php");

		StartCoroutine(CheckProgress(www, "SendShopCoinGemTicketData"));
		
		yield return www;
		
		if(www != null && www.isDone && www.error == null)
			PInfoResponse.ReceiveShopCoinGemTicket(www.text);
		else
			HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnShopCoinGemTicketError);
	}

	public void SendShopItemEnchant()
	{
		Dictionary<string, string> parsDic = new Dictionary<string, string>();
		
		StartCoroutine(SendShopItemEnchantData(JsonWriter.Serialize(parsDic)));
		parsDic.Clear();
	}
	
	private IEnumerator SendShopItemEnchantData(string data)
	{
		WWW www = wwwdata(data, "info/item_skill_enchant_info.php");

		StartCoroutine(CheckProgress(www, "SendShopItemEnchantData"));
		
		yield return www;
		
		if(www != null && www.isDone && www.error == null)
			PInfoResponse.ReceiveShopItemEnchant(www.text);
		else
			HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnShopItemEnchantError);
	}

	public void SendShopAcc()
	{
		Dictionary<string, string> parsDic = new Dictionary<string, string>();
		
		StartCoroutine(SendShopAccData(JsonWriter.Serialize(parsDic)));
		parsDic.Clear();
	}
	
	private IEnumerator SendShopAccData(string data)
	{
		WWW www = wwwdata(data, "info/acc_info.php");

		StartCoroutine(CheckProgress(www, "SendShopAccData"));
		
		yield return www;
		
		if(www != null && www.isDone && www.error == null)
			PInfoResponse.ReceiveShopAcc(www.text);
		else
			HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnShopAccError);
	}
	
	private WWW wwwdata(string data, string url)
	{
		Encoding utf8 = new UTF8Encoding();
		Hashtable hash = new Hashtable();
		hash.Add("Content-Type", "text/json");
		// Content-Length is the UTF-8 byte count, so it matches the byte array given to WWW even
		// when the body holds multibyte characters.
		hash.Add("Content-Length", utf8.GetByteCount(data));
		
		// The random query value from 0 to 99998 makes consecutive request URLs usually differ.
		url_Path = "http://203.0.113.10:26259/shootingfesta/"+ url +"?temRand=" + Random.Range(0, 99999);
		
		WWW www = new WWW(url_Path, utf8.GetBytes(data), hash);
		
		return www;
	}

	private IEnumerator CheckProgress(WWW www, string msg)
	{
		HPrefabMng.I.CreateLoadingPrefab(false, true, "PopupOffset_IV");
		
		while(!www.isDone)
		{
			// Polls every 0.6 s, so the overlay can remain for up to 0.6 s after the reply has
			// arrived.
			yield return new WaitForSeconds(0.6f);
		}

		HPrefabMng.I.DestroyLoadingPrefab();
	}
}
