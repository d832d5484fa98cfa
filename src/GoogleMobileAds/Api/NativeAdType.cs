namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Ad Types for native ad loaders.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Custom template native ad.
        /// </summary>
        CustomTemplate
    }
}
