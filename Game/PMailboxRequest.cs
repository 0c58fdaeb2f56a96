/*
 * Sends mailbox requests to the game server as JSON POST bodies and hands each reply to
 * PMailboxResponse. Each public Send method builds a small string dictionary, serializes it with
 * JsonWriter and starts a coroutine. That coroutine builds the WWW request through wwwdata, starts
 * CheckProgress to show a loading prefab while it runs, then waits for the request to finish. A
 * reply without an error goes to the matching PMailboxResponse handler, while an error is reported
 * through HEtcMng as that endpoint's PGameNetworkingMessage. The only state shared between
 * requests is url_Path, which every request overwrites.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using JsonFx.Json;
using System.Text;
using GameCommon;
using System;

public class PMailboxRequest : MonoBehaviour
{
	/// <summary>
	/// Holds the full URL of the most recent request; wwwdata replaces it on every call, so with
	/// overlapping requests it shows only the last one built.
	/// </summary>
	public string url_Path									= string.Empty;

	//--------------------------------------------------------------
	// Alrimee 아이템 불러오기
	//--------------------------------------------------------------
	public void SendMailAlrimeeImport ( string user )
	{
		// The keys become the JSON field names the server script reads; the device id comes from
		// HFBookMng, and the user comes from the caller.
		Dictionary<string, string> temData	= new Dictionary<string, string>();
		temData.Add("deviceid"				, HFBookMng.I.sDeviceID );
		temData.Add("user"					, user );

		// Serialize runs before StartCoroutine is called, so the JSON string is already complete,
		// and clearing the dictionary afterward does not change what is sent.
		StartCoroutine( SendMailAlrimeeImportData( JsonWriter.Serialize( temData ) ) );
		temData.Clear();
	}
	
	IEnumerator SendMailAlrimeeImportData ( string data )
	{
		// CheckProgress is started on this same WWW object, so the loading overlay stays up
		// exactly as long as this request runs.
		WWW www = wwwdata( data, "mailbox/mail_alrimee_import.php" );
		StartCoroutine( CheckProgress( www, "SendMailAlrimeeImportData" ) );
		// Suspends this coroutine until the download finishes, whether it succeeded or failed.
		yield return www;
		
		if (www == null) {
			yield break;
		} else if (www.isDone && www.error == null) {
			// Success needs both a finished request and a null error; the raw response text is
			// passed on unparsed.
			PMailboxResponse.ReceiveMailAlrimeeImport(www.text);
		} else {
			// A network or HTTP failure raises the error message for this endpoint instead of
			// calling the response handler.
			HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnMailAlrimeeImportError);
		}
	}

	//--------------------------------------------------------------
	// 창고 아이템 불러오기
	//--------------------------------------------------------------
	public void SendMailStorageImport ( string user )
	{
		Dictionary<string, string> temData	= new Dictionary<string, string>();
		temData.Add("deviceid"				, HFBookMng.I.sDeviceID );
		temData.Add("user"					, user );
		
		StartCoroutine( SendMailStorageImportData( JsonWriter.Serialize( temData ) ) );
		temData.Clear();
	}
	
	IEnumerator SendMailStorageImportData ( string data )
	{
		WWW www = wwwdata( data, "mailbox/mail_storage_import.php" );
		StartCoroutine( CheckProgress( www, "SendMailStorageImportData" ) );
		yield return www;
		
		if (www == null) {
			yield break;
		} else if (www.isDone && www.error == null) {
			PMailboxResponse.ReceiveMailStorageImport(www.text);
		} else {
			HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnMailStorageImportError);
		}
	}

	//--------------------------------------------------------------
	// 창고 아이템 업데이트
	//--------------------------------------------------------------
	public void SendMailStorageUpdate ( string user  )
	{
		Dictionary<string, string> temData	= new Dictionary<string, string>();
		temData.Add("deviceid"				, HFBookMng.I.sDeviceID );
		temData.Add("user"					, user );
		
		StartCoroutine( SendMailStorageUpdateData( JsonWriter.Serialize( temData ) ) );
		temData.Clear();
	}

	IEnumerator SendMailStorageUpdateData ( string data )
	{
		// Posts to the same server script as the storage import, but the reply goes to
		// ReceiveMailStorageUpdate and a failure raises OnMailStorageUpdateError.
		WWW www = wwwdata( data, "mailbox/mail_storage_import.php" );
		StartCoroutine( CheckProgress( www, "SendMailStorageUpdateData" ) );
		yield return www;
		
		if (www == null) {
			yield break;
		} else if (www.isDone && www.error == null) {
			PMailboxResponse.ReceiveMailStorageUpdate(www.text);
		} else {
			HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnMailStorageUpdateError);
		}
	}
	
	//--------------------------------------------------------------
	// 우편함 수령하기
	//--------------------------------------------------------------
	public void SendMailReceive ( string user, string index )
	{
		Dictionary<string, string> temData	= new Dictionary<string, string>();
		temData.Add("deviceid"				, HFBookMng.I.sDeviceID );
		temData.Add("user"					, user );
		// Index selects the mailbox entry to claim and is sent as a string like the other fields.
		temData.Add("index"					, index );
		
		StartCoroutine( SendMailReceiveData( JsonWriter.Serialize( temData ) ) );
		temData.Clear();
	}
	
	IEnumerator SendMailReceiveData ( string data )
	{
		WWW www = wwwdata( data, "mailbox/mail_receive.php" );
		StartCoroutine( CheckProgress( www, "SendMailReceiveData" ) );
		yield return www;
		
		if (www == null) {
			yield break;
		} else if (www.isDone && www.error == null) {
			PMailboxResponse.ReceiveMailReceive(www.text);
		} else {
			HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnMailReceiveError);
		}
	}

	//--------------------------------------------------------------
	// 다른 유저 알리미 조회
	//--------------------------------------------------------------
	public void SendMailAlrimeeOtherSelect ( string selectuser )
	{
		Dictionary<string, string> temData	= new Dictionary<string, string>();
		// Only the looked-up user's name is sent; unlike the other requests, no device id is
		// included.
		temData.Add("selectuser"			, selectuser );
		
		StartCoroutine( SendMailAlrimeeOtherSelectData( JsonWriter.Serialize( temData ) ) );
		temData.Clear();
	}
	
	IEnumerator SendMailAlrimeeOtherSelectData ( string data )
	{
		WWW www = wwwdata( data, "mailbox/mail_alrimee_select.php" );
		StartCoroutine( CheckProgress( www, "SendMailAlrimeeOtherSelectData" ) );
		yield return www;
		
		if (www == null) {
			yield break;
		} else if (www.isDone && www.error == null) {
			PMailboxResponse.ReceiveMailAlrimeeOtherSelect(www.text);
		} else {
			HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnMailAlrimeeSelectError);
		}
	}

	//--------------------------------------------------------------
	// 알리미 확인 후 계정 데이터 초기화 하기
	//--------------------------------------------------------------
	public void SendMailAlrimeeRead ( string user )
	{
		Dictionary<string, string> temData	= new Dictionary<string, string>();
		temData.Add("deviceid"				, HFBookMng.I.sDeviceID );
		temData.Add("user"					, user );
		
		StartCoroutine( SendMailAlrimeeReadData( JsonWriter.Serialize( temData ) ) );
		temData.Clear();
	}
	
	IEnumerator SendMailAlrimeeReadData ( string data )
	{
		WWW www = wwwdata( data, "mailbox/mail_alrimee_read.php" );
		StartCoroutine( CheckProgress( www, "SendMailAlrimeeReadData" ) );
		yield return www;
		
		if (www == null) {
			yield break;
		} else if (www.isDone && www.error == null) {
			PMailboxResponse.ReceiveMailAlrimeeRead(www.text);
		} else {
			HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnMailAlrimeeReadError);
		}
	}

	//--------------------------------------------------------------
	// 창고 확인 후 계정 데이터 초기화 하기
	//--------------------------------------------------------------
	public void SendMailStorageRead ( string user )
	{
		Dictionary<string, string> temData	= new Dictionary<string, string>();
		temData.Add("deviceid"				, HFBookMng.I.sDeviceID );
		temData.Add("user"					, user );
		
		StartCoroutine( SendMailStorageReadData( JsonWriter.Serialize( temData ) ) );
		temData.Clear();
	}
	
	IEnumerator SendMailStorageReadData ( string data )
	{
		WWW www = wwwdata( data, "mailbox/mail_storage_read.php" );
		StartCoroutine( CheckProgress( www, "SendMailStorageReadData" ) );
		yield return www;
		
		if (www == null) {
			yield break;
		} else if (www.isDone && www.error == null) {
			PMailboxResponse.ReceiveMailStorageRead(www.text);
		} else {
			HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnMailStorageReadError);
		}
	}
	
	WWW wwwdata ( string data , string url )
	{
		// Encoding to UTF-8 first makes Content-Length the byte count rather than the character
		// count; for example, a two-character Hangul name takes six bytes.
		System.Text.Encoding			tempEncoding	= new System.Text.UTF8Encoding();
		byte[]							tempBytes		= tempEncoding.GetBytes(data);
		Hashtable						tempHeaders		= new Hashtable();
		tempHeaders.Add("Content-Type"					,"text/json");
		tempHeaders.Add("Content-Length"				, tempBytes.Length);
		
		// Appends the endpoint path to a fixed server base, plus a temRand query value from the
		// int overload of Random.Range(0,99999), which returns 0 to 99998 and varies the URL
		// between calls.
		url_Path		= "http://203.0.113.57:26259/shootingfesta/" + url + "?temRand=" + UnityEngine.Random.Range(0,99999);
		
		// Because a body is passed, WWW sends a POST with the given headers.
		WWW				postWWW							= new WWW( url_Path, tempBytes, tempHeaders );
		return postWWW;
	}
	
	IEnumerator CheckProgress(WWW www, string msg)
	{
		// Shows the loading prefab as soon as the request starts; the arguments go to HPrefabMng
		// unchanged.
		HPrefabMng.I.CreateLoadingPrefab(false, true, "PopupOffset_IV");
		
		// Polls every tenth of a second instead of yielding the WWW, then removes the prefab once
		// the request is done, whether or not it failed.
		while( www.isDone == false )
		{
        	yield return new WaitForSeconds(0.1f);
		}
		
		HPrefabMng.I.DestroyLoadingPrefab();
	}
}
