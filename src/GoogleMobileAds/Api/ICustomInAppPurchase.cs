namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Specific in-app purchase implementations should implement this interface.
    /// <see cref="GoogleMobileAds.Api.ICustomInAppPurchaseProcessor" />
    /// </summary>
    public interface ICustomInAppPurchase
    {
        string ProductId { get; }

        /// <summary>
        /// Reports how the purchase attempt for ProductId ended.
        /// </summary>
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
