namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the position where a banner ad should be placed on the screen.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Positions ad to the top edge of the screen.
        /// </summary>
        Top,

        /// <summary>
        /// Positions ad to the bottom edge of the screen.
        /// </summary>
        Bottom,

        /// <summary>
        /// Positions ad to the top-left corner of the screen.
        /// </summary>
        TopLeft,

        /// <summary>
        /// Positions ad to the top-right corner of the screen.
        /// </summary>
        TopRight,

        /// <summary>
        /// Positions ad to the bottom-left corner of the screen.
        /// </summary>
        BottomLeft,

        /// <summary>
        /// Positions ad to the bottom-right corner of the screen.
        /// </summary>
        BottomRight,

        /// <summary>
        /// Positions ad to the center of the screen.
        /// </summary>
        Center,
    }
}
