namespace GoogleMobileAds.Common
{
    // Defines an interface for a client that provides the native implementation of
    // the com.google.unity.ads.BannerView Java class to the managed implementation of 
    // GoogleMobileAds.Api.BannerView.
    //
    // After the BannerView native instance is first created by having
    // CreateBannerView() called on this interface, GameObject level functions such
    // as LoadBannerView(), ShowBannerView(), etc. will post Runnable to its UI thread to
    // perform methods on the instance. Since this requires interacting with the object's
    // GameObject level functions as well as the native instance attached to it, the
    // BannerView native instance will be asynchronously created after CreateBannerView()
    // returns. We currently need separate native instances because the
    // com.google.unity.ads.BannerView JavaObject is associated with
    // GameObject.
    internal interface IGoogleMobileAdsBannerClient
    {
        // Creates the native handle where the message dispatcher will be called back.
        // Attaches com.google.unity.ads.BannerView object to GameObject.
        void CreateBannerView(string adUnitId, Api.AdSize adSize, Api.AdPosition position);

        // Sends a request to load an ad for the banner view.
        void LoadAd(Api.AdRequest request);

        // Shows the banner view.
        void ShowBannerView();

        // Hides the banner view.
        void HideBannerView();

        // Destroys the banner view.
        void DestroyBannerView();
    }
}
