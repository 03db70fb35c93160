namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Ad positioning options. Defines where on the screen a <see cref="BannerView"/> should be placed.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Values are implicit and listed in the trailing comments, so inserting a member renumbers
        /// every later one.
        /// </summary>
        Top, // 0
        Bottom, // 1
        TopLeft, // 2
        TopRight, // 3
        BottomLeft, // 4
        BottomRight, // 5
        Center, // 6
    };
}
