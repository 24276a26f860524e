namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Implemented by consumers to log the outcome of an in-app purchase.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// SKU for in-app purchase product.
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// Records the result of an ICustomInAppPurchase.
        /// </summary>
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
