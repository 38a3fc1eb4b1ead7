using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// This interface is used to handle InAppPurchase requests by the Google Mobile Ads SDK.
    /// </summary>
    internal interface IInAppPurchaseListener
    {
        void FireOnInAppPurchaseFinished(IInAppPurchaseResult result);

        /// <summary>
        /// Returns true when the purchase for this SKU should be accepted.
        /// </summary>
        bool FireIsValidPurchase(string sku);
    }
}
