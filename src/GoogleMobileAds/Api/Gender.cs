namespace GoogleMobileAds.Api
{
    /// <summary>
    /// User genders, used for ad targeting.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is the default value 0.
        /// </summary>
        Unknown,
        Male,
        Female,
    }
}
