namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The position of the <see cref="GoogleMobileAds.Api.BannerView"/>
    /// on the device screen.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// The banner is horizontally centered at the top of the screen.
        /// </summary>
        Top,

        /// <summary>
        /// The banner is horizontally centered and aligned with the bottom
        /// of the screen.
        /// </summary>
        Bottom,

        /// <summary>
        /// The banner is aligned to the top and to the left of the screen.
        /// </summary>
        TopLeft,

        /// <summary>
        /// The banner is aligned to the top and to the right of the screen.
        /// </summary>
        TopRight,

        /// <summary>
        /// The banner is aligned to the bottom and to the left of the screen.
        /// </summary>
        BottomLeft,

        /// <summary>
        /// The banner is aligned to the bottom and to the right of the screen.
        /// </summary>
        BottomRight,

        /// <summary>
        /// The banner is horizontally and vertically centered within the device.
        /// </summary>
        Center
    }
}
