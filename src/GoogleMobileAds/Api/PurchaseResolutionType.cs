namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Result of an IInAppPurchaseResult.
    /// </summary>
    public enum PurchaseResolutionType {
        /// <summary>
        /// Failure is 0, so an unset resolution reads as failure.
        /// </summary>
        Failure,
        Success,
        Cancelled,
        InvalidProduct
    }
}
