namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents a user's gender, for ad targeting.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Represents the unknown gender category.
        /// </summary>
        Unknown,

        /// <summary>
        /// Represents the male gender category.
        /// </summary>
        Male,

        /// <summary>
        /// Represents the female gender category.
        /// </summary>
        Female,
    }
}
