namespace GoogleMobileAds.Common
{
    // Defines an interface for a client that provides the native implementation of
    // the com.google.unity.ads.Interstitial Java class to the managed implementation of 
    // GoogleMobileAds.Api.Interstitial.
    //
    // After the Interstitial native instance is first created by having
    // CreateInterstitialAd() is defined. All other methods will post a Runnable to the UI
    // thread to interact with the intersticial object, which returns immediately. When
    // GameObject level functions are called, such as LoadInterstitialAd(),
    // ShowInterstitialAd(), ect. These functions will post Runnable to its UI thread to
    // perform methods on the instance. Since this requires interacting with the object's
    // GameObject level functions as well as the native instance attached to it, the
    // Interstitial' native instance will be asynchronously created after
    // CreateInterstitialAd() returns. We currently need separate native instances
    // because the com.google.unity.ads.Interstitial JavaObject is associated with
    // GameObject.
    internal interface IGoogleMobileAdsInterstitialClient
    {
        // Creates the Interstitial Ad.
        void CreateInterstitialAd(string adUnitId);

        // Sends a request to load an ad for the interstitial ad.
        void LoadAd(Api.AdRequest request);

        // Checks to see if an interstitial ad was successfully loaded.
        bool IsLoaded();

        // Shows the interstitial ad.
        void ShowInterstitial();

        // Destroys the interstitial ad.
        void DestroyInterstitial();

        // Set parameters for in-app billing.
        void SetInAppPurchaseParams(IInAppPurchaseListener listener, string androidPublicKey);
    }
}
