namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The type of object returned by a native ad request.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Native ad built by request with tempalate ids as specified.
        /// </summary>
        CustomTemplate,
    };
}
