// Stand-in for the OnePF OpenIAB billing plug-in's OpenIAB (the platform's store; plain stand-in): no payment is
// ever made here, so a purchase fails at once (OpenIABEventManager.purchaseFailedEvent). Only a test's own call,
// PayNextPurchase, makes the next purchase succeed (purchaseSucceededEvent) with the order id and signature it gives.
using Newtonsoft.Json;

namespace OnePF
{
	public class OpenIAB
	{
		static string s_OrderId;
		static string s_Signature;

		// For tests only (no counterpart in the plug-in): the next purchase is paid, once.
		public static void PayNextPurchase(string orderId, string signature)
		{
			s_OrderId = orderId;
			s_Signature = signature;
		}

		public static void purchaseProduct(string sku)
		{
			string orderId = s_OrderId;
			s_OrderId = null;
			if (orderId == null)
			{
				OpenIABEventManager.OnPurchaseFailed("no payment was made");
				return;
			}
			string json = JsonConvert.SerializeObject(new { orderId, productId = sku, purchaseState = 0 });
			OpenIABEventManager.OnPurchaseSucceeded(new Purchase { Sku = sku, OrderId = orderId, Signature = s_Signature, OriginalJson = json });
		}
	}
}
