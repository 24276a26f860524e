using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// AdPosition defines the possible positions that a BannerView may be placed.
    /// </summary>
    public enum AdPosition
    {
        // These values are taken from `AdView.h` and must
        // remain in sync with that file.

        /// <summary>
        /// Display at the top of the screen.
        /// </summary>
        Top = 0,

        /// <summary>
        /// Display at the bottom of the screen.
        /// </summary>
        Bottom = 1,

        /// <summary>
        /// Display in the upper left corner.
        /// </summary>
        TopLeft = 2,

        /// <summary>
        /// Display in the upper right corner.
        /// </summary>
        TopRight = 3,

        /// <summary>
        /// Display in the lower left corner.
        /// </summary>
        BottomLeft = 4,

        /// <summary>
        /// Display in the lower right corner.
        /// </summary>
        BottomRight = 5,
    }
}
