using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Positions in screen space to place banner ads.
    /// </summary>
    /* Important: These values *must* be kept in sync with GADUAdPosition.*/
    public enum AdPosition
    {
        /// <summary>
        /// Declaration order sets each value, Top = 0 through Center = 6. Per the note above,
        /// reorder or insert only in step with GADUAdPosition.
        /// </summary>
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center
    }

    /// <summary>
    /// Type of the native ad.
    /// </summary>
    public enum NativeAdType
    {
        CustomTemplate,
    }

    /// <summary>
    /// Gender of the user.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is 0, the default value of this enum.
        /// </summary>
        Unknown,
        Male,
        Female
    }
}
