namespace GoogleMobileAds.Api
{
    /// <summary>
    /// <para>
    /// Classes that handle a number of possible in-app purchases should
    /// implement this interface.
    /// </para>
    /// <para>
    /// Implement method <c>ProcessCompletedInAppPurchase</c> and call
    /// finishPurchase method at appropriate time in the callback. If you need a more
    /// fine-grained behavior based on the product id, or you need access to the
    /// InAppPurchaseResult.
    /// </para>
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// Receives each completed purchase. Per the interface doc, the implementer calls
        /// FinishPurchase on the result at the appropriate time.
        /// </summary>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// Called prior to an in-app purchase.
        /// Implementing this method provides an opportunity to filter which purchases
        /// should move forward on Android.
        ///
        /// Returning <c>false</c> will end the flow on Android without returning a
        /// result through <c>processPurchase</c>.
        ///
        /// The default implementation returns <c>true</c>.
        /// </summary>
        /// <param name="sku">SKU of the in-app purchase product.</param>
        /// <returns></returns>
        bool IsValidPurchase(string sku);

        string AndroidPublicKey { get; }
    }
}
