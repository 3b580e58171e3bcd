namespace GoogleMobileAds.Common
{
    // Callbacks fired by the native client for in-app purchase events.
    internal interface IInAppPurchaseListener
    {
        /// <summary>
        /// Forwards a finished purchase to managed code.
        /// </summary>
        void FireOnInAppPurchaseFinished(GoogleMobileAds.Api.IInAppPurchaseResult result);

        bool FireIsValidPurchase(string sku);
    }
}
