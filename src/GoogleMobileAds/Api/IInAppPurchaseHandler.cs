namespace GoogleMobileAds.Api
{
    // An interface defining a callback for handling mediation ad network purchase
    // fulfillment.
    public interface IInAppPurchaseHandler
    {
        // Invoked when the in-app billing request finishes.
        void OnInAppPurchaseFinished(IInAppPurchaseResult result);

        // Invoked to check if data can be sent to Unity.
        bool IsValidPurchase(string sku);

        // The Google Play Store key used to verify in-app purchases are authentic. It should not
        // have any special characters escaped.
        string AndroidPublicKey { get; }
    }
}
