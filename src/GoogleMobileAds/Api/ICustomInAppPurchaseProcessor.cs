namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Implemented by consumers for mediated custom ad format.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// Invoked when an in-app purchase is completed.
        /// </summary>
        /// <param name="purchase">The purchase to be processed: can be multiple.</param>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
