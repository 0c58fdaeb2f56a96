// Stand-in for the OnePF OpenIAB billing plug-in's OpenIABEventManager: the store's events, raised at once by the calls that cause them.
using System;

namespace OnePF
{
	public class OpenIABEventManager
	{
		public static event Action<Purchase> purchaseSucceededEvent;
		public static event Action<string> purchaseFailedEvent;

		internal static void OnPurchaseSucceeded(Purchase purchase)
		{
			if (purchaseSucceededEvent != null) purchaseSucceededEvent(purchase);
		}

		internal static void OnPurchaseFailed(string error)
		{
			if (purchaseFailedEvent != null) purchaseFailedEvent(error);
		}
	}
}
