/*
 * Handles a custom in-app purchase that is handed in as an ICustomInAppPurchase.
 */
namespace GoogleMobileAds.Api {
	public interface ICustomInAppPurchaseProcessor {
		void ProcessInAppPurchase(ICustomInAppPurchase purchase);
	}
}
