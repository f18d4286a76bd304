/*
 * A finished purchase, exposing its product ID and a FinishPurchase call to complete it.
 */
namespace GoogleMobileAds.Api {
	public interface IInAppPurchaseResult {
		void FinishPurchase();
		string ProductId { get; }
	}
}
