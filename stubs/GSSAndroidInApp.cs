// Stand-in for the Android in-app billing plugin: nothing can be bought here, so every purchase
// answers PurchaseFailed (unpaid). Only a test's own call may set answerPaid to make it answer paid.
namespace GSSAndroidInApp
{
	public interface IinAppPurchaseEvents
	{
		void PurchaseSuccessful (string sku);
		void PurchaseFailed (string sku);
	}

	public static class AndroidInAppPurchases
	{
		public static bool answerPaid;

		public static void PurchaseItem (string sku, IinAppPurchaseEvents listener)
		{
			if (answerPaid)
				listener.PurchaseSuccessful (sku);
			else
				listener.PurchaseFailed (sku);
		}
	}
}
