namespace GoogleMobileAds.Api
{
    // The gender of the user as specified by the app.
    public enum Gender
    {
        /// <summary>
        /// Unknown is 0, so it is this enum's default value.
        /// </summary>
        Unknown,
        Male,
        Female,
    }
}
