namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The status of a mediation adapter's initialization.
    /// </summary>
    public enum AdapterState
    {
        /// <summary>
        /// The numbers are explicit, so the order of members can change without changing their
        /// values.
        /// </summary>
        NotReady = 0,
        Ready = 1
    };
}
