namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The gender of an <see cref="GoogleMobileAds.Api.AdRequest"/>.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Value for unknown gender.
        /// </summary>
        Unknown,

        /// <summary>
        /// Value representing male gender.
        /// </summary>
        Male,

        /// <summary>
        /// Value representing female gender.
        /// </summary>
        Female,
    };
}
