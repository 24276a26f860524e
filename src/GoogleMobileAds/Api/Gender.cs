namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Value used to indicate the gender of the user for ad targeting.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is 0, so an unset Gender defaults to it.
        /// </summary>
        Unknown,
        Male,
        Female
    }
}
