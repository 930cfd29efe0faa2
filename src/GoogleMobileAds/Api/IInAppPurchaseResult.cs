namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Specific in-app purchase implementations should implement this interface.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Names the product this result belongs to.
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// Null-op on iOS.
        /// </summary>
        void FinishPurchase();
    }
}
