#if UNITY_ANDROID
#endif

namespace GoogleMobileAds.Api {
	public interface IDefaultInAppPurchaseProcessor {
		void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

		bool IsValidPurchase(string sku);

		string AndroidPublicKey { get; }
	}
}
