using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An enum representing the gender values of the user.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown comes first, so a default Gender value is Unknown.
        /// </summary>
        Unknown,
        Male,
        Female
    }
}
