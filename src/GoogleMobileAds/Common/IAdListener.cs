namespace GoogleMobileAds.Common
{
    // Callbacks fired by the native client for ad lifecycle events.
    internal interface IAdListener
    {
        /// <summary>
        /// Raised when an ad has finished loading.
        /// </summary>
        void FireAdLoaded();

        /// <summary>
        /// Raised with the reason text when a load fails.
        /// </summary>
        void FireAdFailedToLoad(string message);

        void FireAdOpened();

        void FireAdClosing();

        void FireAdClosed();

        void FireAdLeftApplication();
    }
}
