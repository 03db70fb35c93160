namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The type of native ad to be returned.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// This is the only member, with value 0, so default(NativeAdType) is CustomTemplate.
        /// </summary>
        CustomTemplate,
    }
}
