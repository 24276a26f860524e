namespace GoogleMobileAds.Api
{
    /// <summary>
    /// One completed purchase, as passed to ProcessCompletedInAppPurchase.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// SKU of the purchased product.
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// Completes the purchase request.
        /// </summary>
        void FinishPurchase();
    }
}
