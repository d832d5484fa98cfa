namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Specifies a user's gender for an ad request.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Zero makes Unknown the default value of Gender.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Set user's gender as male.
        /// </summary>
        Male = 1,

        /// <summary>
        ///  Set user's gender as female.
        /// </summary>
        Female = 2,
    }
}
