/*
 * Sends shop, purchase and equipment requests to a web server and passes the replies to
 * PShopResponse. Each public Send method builds a string-to-string dictionary holding the device
 * id, the user and the action's numbers, turns it into JSON with JsonFx, and starts a private
 * coroutine. That coroutine calls wwwdata to POST the JSON to a PHP endpoint and starts
 * CheckProgress to show a loading popup. It then waits for the request to finish. On success the
 * raw reply text goes to the matching PShopResponse handler; otherwise an action-specific error
 * message is sent through HEtcMng with no arguments. The only state shared between calls is
 * url_Path, which every request overwrites.
 */
using UnityEngine;
using System.Collections;
using System.Text;
using System.Collections.Generic;
using GameCommon;
using JsonFx.Json;

/// <summary>
/// Every request runs as a coroutine started on this component. If its GameObject is deactivated or
/// destroyed, pending requests stop, and neither the response handler nor the error message runs
/// for them.
/// </summary>
public class PShopRequest : MonoBehaviour {

	/// <summary>
	/// Holds the full URL of the most recently built request. Each call to wwwdata overwrites it,
	/// so when requests overlap it shows only the last one. It is empty until the first request.
	/// </summary>
	public string url_Path = string.Empty;

	/// <summary>
	/// 캐릭터 구입 처리 요청
	/// </summary>
	public void SendShopCharacterBuy(string user, short num) {
		// The device id is read when the request is built, not when it is sent. Every value in the
		// payload is a string, so the JSON has only string fields.
		Dictionary<string, string> sendData = new Dictionary<string, string>();

		sendData.Add("deviceid", HFBookMng.I.sDeviceID);
		sendData.Add("user", user);
		// The short is sent as its decimal text, for example 7 becomes "7".
		sendData.Add("num", num.ToString());

		// Serialize runs before StartCoroutine, so the JSON string already exists when sendData is
		// cleared on the next line. Clearing the dictionary does not change what is sent.
		StartCoroutine(SendShopCharacterBuyData(JsonFx.Json.JsonWriter.Serialize(sendData)));
		sendData.Clear();
	}
	
	/// <summary>
	/// Builds and starts the POST, starts the loading indicator, then suspends until the request
	/// finishes. Every private coroutine in this class follows this same shape and differs only in
	/// endpoint, handler and error message.
	/// </summary>
	private IEnumerator SendShopCharacterBuyData(string data) {
		
		WWW www = wwwdata(data, "shop/shop_character_buy.php");
		
		// StartCoroutine runs CheckProgress up to its first yield right away, so the loading popup
		// is created before this coroutine suspends on the request.
		StartCoroutine(CheckProgress(www, "SendShopCharacterBuyData"));
		
		yield return www;
		
		// A finished request with no error string counts as success. The body is passed on as
		// unparsed text, and this class never inspects it.
		if (www != null && www.isDone == true && www.error == null) {
			PShopResponse.ReceiveShopCharacterBuy(www.text);
		} else {
			// On any failure only the action's error message is sent, with an empty argument
			// array. The error text and any response body are not passed on.
			HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnCharacterBuyError, new object[0]);
		}
	}
	
	/// <summary>
	/// 의상 구입 처리 요청
	/// </summary>
	public void SendShopSkinBuy(string user, string num) {
		// Unlike the character purchase, num arrives as a string and is added unchanged, so the
		// caller decides its exact text.
		Dictionary<string, string> sendData = new Dictionary<string, string>();
		
		sendData.Add("deviceid", HFBookMng.I.sDeviceID);
		sendData.Add("user", user);
		sendData.Add("num", num);

		
		StartCoroutine(SendShopSkinBuyData(JsonFx.Json.JsonWriter.Serialize(sendData)));
		sendData.Clear();
	}
	
	private IEnumerator SendShopSkinBuyData(string data) {
		
		WWW www = wwwdata(data, "shop/shop_skin_buy.php");
		
		StartCoroutine(CheckProgress(www, "SendShopSkinBuyData"));
		
		yield return www;
		
		if (www != null && www.isDone == true && www.error == null) {
			PShopResponse.ReceiveShopSkinBuy(www.text);
		} else {
			HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnSkinBuyError, new object[0]);
		}
	}

	/// <summary>
	/// 캐릭터 기본 교체 처리 요청
	/// </summary>
	public void SendBasicCharacterChange(string user, short num) {

		// The payload is the same as SendShopCharacterBuy's; only the endpoint, the response
		// handler and the error message differ.
		Dictionary<string, string> sendData = new Dictionary<string, string>();
		
		sendData.Add("deviceid", HFBookMng.I.sDeviceID);
		sendData.Add("user", user);
		sendData.Add("num", num.ToString());
		
		StartCoroutine(SendBasicCharacterChangeData(JsonFx.Json.JsonWriter.Serialize(sendData)));
		sendData.Clear();
	}
	
	private IEnumerator SendBasicCharacterChangeData(string data) {
		
		WWW www = wwwdata(data, "shop/basic_character_change.php");
		
		StartCoroutine(CheckProgress(www, "SendBasicCharacterChangeData"));
		
		yield return www;
		
		if (www != null && www.isDone == true && www.error == null) {
			PShopResponse.ReceiveBasicCharacterChange(www.text);
		} else {
			HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnBasicCharacterChangeError, new object[0]);
		}
		
		
	}
	
	/// <summary>
	/// 의상 기본 교체 처리 요청
	/// </summary>
	public void SendBasicSkinChange(string user, string num) {

		// The payload is the same as SendShopSkinBuy's, with num passed through as a string; only
		// the endpoint and the handlers differ.
		Dictionary<string, string> sendData = new Dictionary<string, string>();
		
		sendData.Add("deviceid", HFBookMng.I.sDeviceID);
		sendData.Add("user", user);
		sendData.Add("num", num);
		
		StartCoroutine(SendBasicSkinChangeData(JsonFx.Json.JsonWriter.Serialize(sendData)));
		sendData.Clear();
	}
	
	private IEnumerator SendBasicSkinChangeData(string data) {
		
		WWW www = wwwdata(data, "shop/basic_skin_change.php");
		
		StartCoroutine(CheckProgress(www, "SendBasicSkinChangeData"));
		
		yield return www;
		
		if (www != null && www.isDone == true && www.error == null) {
			PShopResponse.ReceiveBasicSkinChange(www.text);
		} else {
			HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnBasicSkinChangeError, new object[0]);
		}
		
		
	}

	/// <summary>
	/// 캐시 구입 처리 요청
	/// </summary>
	public void SendShopCoinBuy(string user, int pack) {
		// The package number goes under the key "pack" rather than "num". An int of 3 is sent as
		// "3".
		Dictionary<string, string> sendData = new Dictionary<string, string>();
		
		sendData.Add("deviceid", HFBookMng.I.sDeviceID);
		sendData.Add("user", user);
		sendData.Add("pack", pack.ToString());
		
		StartCoroutine(SendShopCoinBuyData(JsonFx.Json.JsonWriter.Serialize(sendData)));
		sendData.Clear();
	}
	
	private IEnumerator SendShopCoinBuyData(string data) {
		
		WWW www = wwwdata(data, "shop/shop_coin_buy.php");
		
		StartCoroutine(CheckProgress(www, "SendShopCoinBuyData"));
		
		yield return www;
		
		if (www != null && www.isDone == true && www.error == null) {
			PShopResponse.ReceiveShopCoinBuy(www.text);
		} else {
			HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnCoinBuyError, new object[0]);
		}
	}
	
	/// <summary>
	/// 캐시 구입 처리 요청
	/// </summary>
	public void SendShopGemBuy(string user, int pack, string signature, string originalJson) {
		// Adds signature and originalJson as plain string values. originalJson is therefore
		// escaped inside the outer JSON as text, not nested as an object.
		Debug.Log("SendShopGemBuy=============================================");
		Dictionary<string, string> sendData = new Dictionary<string, string>();
		
		sendData.Add("deviceid", HFBookMng.I.sDeviceID);
		sendData.Add("user", user);
		sendData.Add("pack", pack.ToString());
		sendData.Add("signature", signature);
		sendData.Add("originalJson", originalJson);
		
		StartCoroutine(SendShopGemBuyData(JsonFx.Json.JsonWriter.Serialize(sendData)));
		sendData.Clear();
	}
	
	private IEnumerator SendShopGemBuyData(string data) {
		
		// Posts to the same endpoint as SendShopIosGemBuyData. The two gem requests differ only in
		// the keys they carry and in their response handlers and error messages.
		WWW www = wwwdata(data, "shop/shop_gem_buy.php");
		
		StartCoroutine(CheckProgress(www, "SendShopGemBuyData"));
		
		yield return www;
		Debug.Log("SendShopGemBuyData=============================================");
		if (www != null && www.isDone == true && www.error == null) {
			PShopResponse.ReceiveShopGemBuy(www.text);
		} else {
			HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnGemBuyError, new object[0]);
		}
	}

	/// <summary>
	/// 젬 구입 처리 요청
	/// </summary>
	public void SendShopIosGemBuy(string user, string pack, string receipt) {
		// The iOS variant takes pack as a string and sends a receipt in place of signature and
		// originalJson.
		Debug.Log("SendShopIosGemBuy=============================================");
		Dictionary<string, string> sendData = new Dictionary<string, string>();
		
		sendData.Add("deviceid", HFBookMng.I.sDeviceID);
		sendData.Add("user", user);
		sendData.Add("pack", pack);
		sendData.Add("receipt", receipt);
		
		StartCoroutine(SendShopIosGemBuyData(JsonFx.Json.JsonWriter.Serialize(sendData)));
		sendData.Clear();
	}
	
	private IEnumerator SendShopIosGemBuyData(string data) {
		
		WWW www = wwwdata(data, "shop/shop_gem_buy.php");
		
		StartCoroutine(CheckProgress(www, "SendShopIosGemBuyData"));
		
		yield return www;
		Debug.Log("SendShopIosGemBuyData=============================================");
		if (www != null && www.isDone == true && www.error == null) {
			// Logs the raw reply before handing it to the iOS gem handler.
			Debug.Log(www.text);
			PShopResponse.ReceiveShopIosGemBuy(www.text);
		} else {
			HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnIosGemBuyError, new object[0]);
		}
	}
		
	/// <summary>
	/// 티켓 구입 처리 요청
	/// </summary>
	public void SendShopTicketBuy(string user, int pack) {
		// Uses the same key and int-to-text conversion for pack as SendShopCoinBuy, but posts to
		// the ticket endpoint.
		Dictionary<string, string> sendData = new Dictionary<string, string>();
		
		sendData.Add("deviceid", HFBookMng.I.sDeviceID);
		sendData.Add("user", user);
		sendData.Add("pack", pack.ToString());
		
		StartCoroutine(SendShopTicketBuyData(JsonFx.Json.JsonWriter.Serialize(sendData)));
		sendData.Clear();
	}
	
	private IEnumerator SendShopTicketBuyData(string data) {
		
		WWW www = wwwdata(data, "shop/shop_ticket_buy.php");
		
		StartCoroutine(CheckProgress(www, "SendShopTicketBuyData"));
		
		yield return www;
		
		if (www != null && www.isDone == true && www.error == null) {
			PShopResponse.ReceiveShopTicketBuy(www.text);
		} else {
			HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnTicketBuyError, new object[0]);
		}
	}
	
	/// <summary>
	/// 아이템 구입 처리 요청
	/// </summary>
	public void SendShopItemBuy(string user, int itemnum) {
		// The item number is sent under the key "num", converted from int to text.
		Dictionary<string, string> sendData = new Dictionary<string, string>();
		
		sendData.Add("deviceid", HFBookMng.I.sDeviceID);
		sendData.Add("user", user);
		sendData.Add("num", itemnum.ToString());
		
		StartCoroutine(SendShopItemBuyData(JsonFx.Json.JsonWriter.Serialize(sendData)));
		sendData.Clear();
	}
	
	private IEnumerator SendShopItemBuyData(string data) {
		
		WWW www = wwwdata(data, "shop/shop_item_buy.php");
		
		StartCoroutine(CheckProgress(www, "SendShopItemBuyData"));
		
		yield return www;
		
		if (www != null && www.isDone == true && www.error == null) {
			PShopResponse.ReceiveShopItemBuy(www.text);
		} else {
			HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnItemBuyError, new object[0]);
		}
	}
	
	/// <summary>
	/// 아이템 세트 구입 처리 요청
	/// </summary>
	public void SendShopItemSetBuy(string user, int itemnum) {
		// The payload is the same as SendShopItemBuy's; only the endpoint and the handlers differ.
		Dictionary<string, string> sendData = new Dictionary<string, string>();
		
		sendData.Add("deviceid", HFBookMng.I.sDeviceID);
		sendData.Add("user", user);
		sendData.Add("num", itemnum.ToString());
		
		StartCoroutine(SendShopItemSetBuyData(JsonFx.Json.JsonWriter.Serialize(sendData)));
		sendData.Clear();
	}
	
	private IEnumerator SendShopItemSetBuyData(string data) {
		
		WWW www = wwwdata(data, "shop/shop_item_set_buy.php");
		
		StartCoroutine(CheckProgress(www, "SendShopItemSetBuyData"));
		
		yield return www;
		
		if (www != null && www.isDone == true && www.error == null) {
			PShopResponse.ReceiveShopItemSetBuy(www.text);
		} else {
			HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnItemSetBuyError, new object[0]);
		}
	}
	
	/// <summary>
	/// 아이템 판매 처리 요청
	/// </summary>
	public void SendShopItemSale(string user, int slotnum, int invennum) {
		// Sends two numbers under separate keys, "slot" and "inven". Slot 2 and inventory 15
		// become "2" and "15".
		Dictionary<string, string> sendData = new Dictionary<string, string>();
		
		sendData.Add("deviceid", HFBookMng.I.sDeviceID);
		sendData.Add("user", user);
		sendData.Add("slot", slotnum.ToString());
		sendData.Add("inven", invennum.ToString());
		
		StartCoroutine(SendShopItemSaleData(JsonFx.Json.JsonWriter.Serialize(sendData)));
		sendData.Clear();
	}
	
	private IEnumerator SendShopItemSaleData(string data) {
		
		WWW www = wwwdata(data, "shop/shop_item_sale.php");
		
		StartCoroutine(CheckProgress(www, "SendShopItemSaleData"));
		
		yield return www;
		
		if (www != null && www.isDone == true && www.error == null) {
			PShopResponse.ReceiveShopItemSale(www.text);
		} else {
			HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnItemSaleError, new object[0]);
		}
	}
	
	/// <summary>
	/// 스킬 구입 처리 요청
	/// </summary>
	public void SendShopSkillBuy(string user, int skillnum) {
		// The skill number goes under "num", the same way item purchases send theirs.
		Dictionary<string, string> sendData = new Dictionary<string, string>();
		
		sendData.Add("deviceid", HFBookMng.I.sDeviceID);
		sendData.Add("user", user);
		sendData.Add("num", skillnum.ToString());
		
		StartCoroutine(SendShopSkillBuyData(JsonFx.Json.JsonWriter.Serialize(sendData)));
		sendData.Clear();
	}
	
	private IEnumerator SendShopSkillBuyData(string data) {
		
		WWW www = wwwdata(data, "shop/shop_skill_buy.php");
		
		StartCoroutine(CheckProgress(www, "SendShopSkillBuyData"));
		
		yield return www;
		
		if (www != null && www.isDone == true && www.error == null) {
			PShopResponse.ReceiveShopSkillBuy(www.text);
		} else {
			HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnSkillBuyError, new object[0]);
		}
	}
	
	/// <summary>
	/// 스킬 세트 구입 처리 요청
	/// </summary>
	public void SendShopSkillSetBuy(string user, int skillnum) {
		// The payload is the same as SendShopSkillBuy's; only the endpoint and the handlers
		// differ.
		Dictionary<string, string> sendData = new Dictionary<string, string>();
		
		sendData.Add("deviceid", HFBookMng.I.sDeviceID);
		sendData.Add("user", user);
		sendData.Add("num", skillnum.ToString());
		
		StartCoroutine(SendShopSkillSetBuyData(JsonFx.Json.JsonWriter.Serialize(sendData)));
		sendData.Clear();
	}
	
	private IEnumerator SendShopSkillSetBuyData(string data) {
		
		WWW www = wwwdata(data, "shop/shop_skill_set_buy.php");
		
		StartCoroutine(CheckProgress(www, "SendShopSkillSetBuyData"));
		
		yield return www;
		
		if (www != null && www.isDone == true && www.error == null) {
			PShopResponse.ReceiveShopSkillSetBuy(www.text);
		} else {
			HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnSkillSetBuyError, new object[0]);
		}
	}
	
	/// <summary>
	/// 스킬 장착 처리 요청
	/// </summary>
	public void SendShopSkillMount(string user, int invennum) {
		// The inventory number is sent under "num", not under "inven" as the sale requests do.
		Dictionary<string, string> sendData = new Dictionary<string, string>();
		
		sendData.Add("deviceid", HFBookMng.I.sDeviceID);
		sendData.Add("user", user);
		sendData.Add("num", invennum.ToString());
		
		StartCoroutine(SendShopSkillMountData(JsonFx.Json.JsonWriter.Serialize(sendData)));
		sendData.Clear();
	}
	
	private IEnumerator SendShopSkillMountData(string data) {
		
		WWW www = wwwdata(data, "shop/shop_skill_mount.php");
		
		StartCoroutine(CheckProgress(www, "SendShopSkillMountData"));
		
		yield return www;
		
		if (www != null && www.isDone == true && www.error == null) {
			PShopResponse.ReceiveShopSkillMount(www.text);
		} else {
			HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnSkillMountError, new object[0]);
		}
	}
		
	/// <summary>
	/// 스킬 탈착 처리 요청
	/// </summary>
	public void SendShopSkillUnmount(string user, int slotnum) {
		// The slot number is also sent under "num", so the endpoint alone tells mounting and
		// unmounting apart.
		Dictionary<string, string> sendData = new Dictionary<string, string>();
		
		sendData.Add("deviceid", HFBookMng.I.sDeviceID);
		sendData.Add("user", user);
		sendData.Add("num", slotnum.ToString());
		
		StartCoroutine(SendShopSkillUnmountData(JsonFx.Json.JsonWriter.Serialize(sendData)));
		sendData.Clear();
	}
	
	private IEnumerator SendShopSkillUnmountData(string data) {
		
		WWW www = wwwdata(data, "shop/shop_skill_unmount.php");
		
		StartCoroutine(CheckProgress(www, "SendShopSkillUnmountData"));
		
		yield return www;
		
		if (www != null && www.isDone == true && www.error == null) {
			PShopResponse.ReceiveShopSkillUnmount(www.text);
		} else {
			HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnSkillUnmountError, new object[0]);
		}
	}
	
	/// <summary>
	/// 악세사리 장착 처리 요청
	/// </summary>
	public void SendShopAccMount(string user, int invennum) {
		// Like SendShopSkillMount, the inventory number goes under "num".
		Dictionary<string, string> sendData = new Dictionary<string, string>();
		
		sendData.Add("deviceid", HFBookMng.I.sDeviceID);
		sendData.Add("user", user);
		sendData.Add("num", invennum.ToString());
		
		StartCoroutine(SendShopAccMountData(JsonFx.Json.JsonWriter.Serialize(sendData)));
		sendData.Clear();
	}
	
	private IEnumerator SendShopAccMountData(string data) {
		
		WWW www = wwwdata(data, "shop/shop_acc_mount.php");
		
		StartCoroutine(CheckProgress(www, "SendShopAccMountData"));
		
		yield return www;
		
		if (www != null && www.isDone == true && www.error == null) {
			PShopResponse.ReceiveShopAccMount(www.text);
		} else {
			HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnAccMountError, new object[0]);
		}
	}
	
	/// <summary>
	/// 악세사리 탈착 처리 요청
	/// </summary>
	public void SendShopAccUnmount(string user) {
		// Carries only the device id and the user, with no slot or inventory number.
		Dictionary<string, string> sendData = new Dictionary<string, string>();
		
		sendData.Add("deviceid", HFBookMng.I.sDeviceID);
		sendData.Add("user", user);
		
		StartCoroutine(SendShopAccUnmountData(JsonFx.Json.JsonWriter.Serialize(sendData)));
		sendData.Clear();
	}
	
	private IEnumerator SendShopAccUnmountData(string data) {
		
		WWW www = wwwdata(data, "shop/shop_acc_unmount.php");
		
		StartCoroutine(CheckProgress(www, "SendShopAccMountData"));
		
		yield return www;
		
		if (www != null && www.isDone == true && www.error == null) {
			PShopResponse.ReceiveShopAccUnmount(www.text);
		} else {
			HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnAccUnmountError, new object[0]);
		}
	}
	
	/// <summary>
	/// 악세사리 판매 처리 요청
	/// </summary>
	public void SendShopAccSale(string user, int slotnum, int invennum) {
		// Uses the same "slot" and "inven" keys as SendShopItemSale.
		Dictionary<string, string> sendData = new Dictionary<string, string>();
		
		sendData.Add("deviceid", HFBookMng.I.sDeviceID);
		sendData.Add("user", user);
		sendData.Add("slot", slotnum.ToString());
		sendData.Add("inven", invennum.ToString());
		
		StartCoroutine(SendShopAccSaleData(JsonFx.Json.JsonWriter.Serialize(sendData)));
		sendData.Clear();
	}
	
	private IEnumerator SendShopAccSaleData(string data) {
		
		WWW www = wwwdata(data, "shop/shop_acc_sale.php");
		
		StartCoroutine(CheckProgress(www, "SendShopAccSaleData"));
		
		yield return www;
		
		if (www != null && www.isDone == true && www.error == null) {
			PShopResponse.ReceiveShopAccSale(www.text);
		} else {
			HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnAccSaleError, new object[0]);
		}
	}
		
	/// <summary>
	/// 악세사리 강화 처리 요청
	/// </summary>
	public void SendShopAccEnchant(string user, int slotnum, int invennum) {
		// The keys are the same as SendShopAccSale's; only the endpoint and the handlers decide
		// between enchanting and selling.
		Dictionary<string, string> sendData = new Dictionary<string, string>();
		
		sendData.Add("deviceid", HFBookMng.I.sDeviceID);
		sendData.Add("user", user);
		sendData.Add("slot", slotnum.ToString());
		sendData.Add("inven", invennum.ToString());
		
		StartCoroutine(SendShopAccEnchantData(JsonFx.Json.JsonWriter.Serialize(sendData)));
		sendData.Clear();
	}
	
	private IEnumerator SendShopAccEnchantData(string data) {
		
		WWW www = wwwdata(data, "shop/shop_acc_enchant.php");
		
		StartCoroutine(CheckProgress(www, "SendShopAccEnchantData"));
		
		yield return www;
		
		if (www != null && www.isDone == true && www.error == null) {
			PShopResponse.ReceiveShopAccEnchant(www.text);
		} else {
			HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnAccEnchantError, new object[0]);
		}
	}

	/// <summary>
	/// 소비성 아이템 사용 요청
	/// </summary>
	public void SendShopItemUse(string user, int invennum) {
		// Sends only the inventory number, under "inven".
		Dictionary<string, string> sendData = new Dictionary<string, string>();
	
		sendData.Add("deviceid", HFBookMng.I.sDeviceID);
		sendData.Add("user", user);
		sendData.Add("inven", invennum.ToString());
	
		StartCoroutine(SendShopItemUseData(JsonFx.Json.JsonWriter.Serialize(sendData)));
		sendData.Clear();
	}

	private IEnumerator SendShopItemUseData(string data) {
	
		WWW www = wwwdata(data, "shop/shop_item_use.php");
	
		StartCoroutine(CheckProgress(www, "SendShopItemUseData"));
	
		yield return www;
	
		if (www != null && www.isDone == true && www.error == null) {
			PShopResponse.ReceiveShopItemUse(www.text);
		} else {
			HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnItemUseError, new object[0]);
		}
	}
	
	/// <summary>
	/// 데이터(패킷) 전송
	/// </summary>
	/// <param name="data">데이터(패킷).</param>
	/// <param name="url">포스트할 PHP파일 명</param>
	private WWW wwwdata(string data, string url) {

		// The same encoder computes Content-Length and produces the body bytes, so the header
		// matches what is sent. With non-ASCII text the byte count exceeds data.Length; a
		// three-syllable Korean user name adds 9 bytes, not 3.
		Encoding utf8 = new UTF8Encoding();
		// WWW takes extra request headers as a Hashtable. Passing body bytes to its constructor
		// makes the request a POST.
		Hashtable head = new Hashtable();
		
		head.Add("Content-Type","text/json");
		// The length is stored as an int value, not as text.
		head.Add("Content-Length",utf8.GetByteCount(data));
		
		// Random.Range with int arguments excludes the upper bound, so temRand is from 0 to 99998.
		// For example, "shop/shop_item_buy.php" becomes the base path plus
		// "shop/shop_item_buy.php?temRand=4812", which gives repeated calls different URLs most of
		// the time.
		url_Path = "http://203.0.113.10:26259/shootingfesta/" + url + "?temRand=" + Random.Range(0, 99999);
		
		// WWW starts the transfer as soon as it is constructed; callers only wait on the returned
		// object.
		WWW wwwdata = new WWW(url_Path, utf8.GetBytes(data), head);
		
		return wwwdata;
	}

	/// <summary>
	/// 로딩 상태를 출력한다.
	/// </summary>
	/// <param name="www">현재 WWW객체</param>
	/// <param name="msg">디버그 구별용 메세지</param>
	IEnumerator CheckProgress(WWW www, string msg){

		// Each request creates its own loading prefab when it starts, using the fixed arguments
		// shown.
		HPrefabMng.I.CreateLoadingPrefab(false, true, "PopupOffset_IV");
		// Checks isDone every 0.1 seconds instead of every frame. The popup stays up for as long
		// as the request is unfinished.
		while (!www.isDone) {
			yield return new WaitForSeconds (0.1f);
		}
		// Reached once the request has finished, whether it succeeded or failed, so the popup is
		// removed on both paths.
		HPrefabMng.I.DestroyLoadingPrefab ();
	}

}
