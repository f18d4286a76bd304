/*
 * Internal counterpart that fires the purchase-finished and SKU-validity callbacks, mirroring the
 * handler's first two methods.
 */
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common {
	internal interface IInAppPurchaseListener {
		void FireOnInAppPurchaseFinished(IInAppPurchaseResult result);
		bool FireIsValidPurchase(string sku);
	}
}
