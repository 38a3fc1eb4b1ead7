namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Used to notify ad controller about result of in-app item purchase.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Notifies ad controller of a successful in app item purchase.
        /// </summary>
        void FinishPurchase();

        /// <summary>
        /// The product id of the in-app purchase item.
        /// </summary>
        /// <value>The product id.</value>
        string ProductId { get; }
    }
}
