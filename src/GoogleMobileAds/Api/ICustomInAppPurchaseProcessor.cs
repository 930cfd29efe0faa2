namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Classes that handle specific, custom, in-app purchases should implement
    /// this interface.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// Receives each custom purchase. The implementer resolves it through RecordResolution.
        /// </summary>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
