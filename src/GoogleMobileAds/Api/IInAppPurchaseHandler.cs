/*
 * Callbacks an app supplies for in-app purchases: a finish hook, a per-SKU validity check and the
 * Android public key.
 */
namespace GoogleMobileAds.Api {
	public interface IInAppPurchaseHandler {
		void OnInAppPurchaseFinished(IInAppPurchaseResult result);
		bool IsValidPurchase(string sku);
		string AndroidPublicKey { get; }
	}
}
