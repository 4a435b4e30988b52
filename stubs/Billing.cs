// Stand-in for the store's billing service. Nothing is charged: every purchase answers unpaid,
// unless a test's own call sets paid.
namespace UnityEngine.Purchasing
{
	public static class Billing
	{
		public static bool paid;

		public static bool Purchase(string productId)
		{
			Debug.Log("[billing] " + productId + ": " + (paid ? "paid" : "unpaid"));
			return paid;
		}
	}
}
