namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Unlike ICustomInAppPurchaseProcessor, this one supplies its own Android public key for
    /// verification and a per-SKU validity check.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// Invoked when an in-app purchase is completed.
        /// </summary>
        /// <param name="result">The IInAppPurchaseResult interface to the completed purchase.</param>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// Retrieves whether the given SKU is a valid purchase.
        /// </summary>
        /// <param name="sku">The SKU to check validity.</param>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Gets the android public key used for purchase verification.
        /// </summary>
        string AndroidPublicKey { get; }
    }
}
