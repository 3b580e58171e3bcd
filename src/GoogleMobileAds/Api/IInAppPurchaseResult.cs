namespace GoogleMobileAds.Api
{
    // A generic object that represents the result of any kind of portable entitlement.
    // To fulfill any kind of portable entitlement (i.e. an 'in-app product'):
    //
    // - Verify the purchase. This step depends on the vendor and is out of scope. By the
    //   time you tell the mediation plugin that you fulfilled the purchase, you should
    //   have validated it in some fashion.
    //
    // - Take whatever steps are necessary to grant the user the entitlement that they have
    //   purchased in your game.
    //
    // - Once you have granted the entitlement, call the FinishPurchase method on this
    //   object. This will inform the mediation ad network that the purchase was successful
    //   and unblock this Unity script.
    public interface IInAppPurchaseResult
    {
        // Confirms the purchase with the mediation ad network. Call this method when you have
        // successfully processed the in-app purchase.
        void FinishPurchase();

        // The purchased product's ID. This value should represent an item in the game's
        // product catalog.
        string ProductId { get; }
    }
}
