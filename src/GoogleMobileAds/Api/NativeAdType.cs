namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Native ad type.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// This is the only member, so a default NativeAdType is CustomTemplate.
        /// </summary>
        CustomTemplate
    }
}
