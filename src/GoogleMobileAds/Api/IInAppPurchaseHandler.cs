namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Listener used to handle in app purchase request from an SDK interstitial ad.
    /// </summary>
    public interface IInAppPurchaseHandler
    {
        /// <summary>
        /// Called when an SDK interstitial's purchase flow has been triggered. To make an in app
        /// purchase call IInAppPurchaseResult.FinishPurchase().
        /// </summary>
        /// <param name="result">the result object used to finish an in app purchase</param>
        void OnInAppPurchaseFinished(IInAppPurchaseResult result);

        /// <summary>
        /// Called when game needs to verify if a purchase request triggered from an SDK interstitial
        /// is valid.
        /// </summary>
        /// <returns><c>true</c>, if the inApp item purchase is valid, <c>false</c> otherwise.</returns>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// The Android public key for in app purchase.
        /// </summary>
        /// <value>public key</value>
        string AndroidPublicKey { get; }
    }
}
