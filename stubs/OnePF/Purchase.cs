// Stand-in for the OnePF OpenIAB billing plug-in's Purchase: what the store gives for a paid purchase.
namespace OnePF
{
	public class Purchase
	{
		public string Sku;
		public string OrderId;
		public string Signature;
		public string OriginalJson;	// the purchase as the store signed it
	}
}
