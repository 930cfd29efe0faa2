namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Indicates the reason why an in-app purchase attempt ended.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// Purchase failed.
        /// </summary>
        Failure,

        /// <summary>
        /// Purchase succeeded.
        /// </summary>
        Success,

        /// <summary>
        /// Purchase cancelled.
        /// </summary>
        Cancelled,

        /// <summary>
        /// Invalid product.
        /// </summary>
        InvalidProduct,
    }
}
