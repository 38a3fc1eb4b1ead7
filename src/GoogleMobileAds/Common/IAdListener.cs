namespace GoogleMobileAds.Common
{
    /// <summary>
    /// This interface is used to handle events raised by the Google Mobile Ads SDK.
    /// </summary>
    internal interface IAdListener
    {
        /// <summary>
        /// Called when an ad is successfully received.
        /// </summary>
        void FireAdLoaded();

        /// <summary>
        /// Called when an ad request failed.
        /// </summary>
        /// <param name="message">The error message.</param>
        void FireAdFailedToLoad(string message);

        /// <summary>
        /// Called when an ad opens an overlay that covers the screen.
        /// </summary>
        void FireAdOpened();

        /// <summary>
        /// Called when an ad is about to close and will stop covering the screen.
        /// </summary>
        void FireAdClosing();

        /// <summary>
        /// Called when an ad is closed and will no longer cover the screen.
        /// </summary>
        void FireAdClosed();

        /// <summary>
        /// Called when an ad is about to leave the currently running app; e.g., when a user clicks
        /// an ad that will launch another app.
        /// </summary>
        void FireAdLeftApplication();
    }
}
