namespace GoogleMobileAds.Api
{
    // Position where the ad should be placed within the containing layout.
    public enum AdPosition
    {
        /// <summary>
        /// Declaration order sets the underlying values, from Top = 0 to Center = 6.
        /// </summary>
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center
    };
}
