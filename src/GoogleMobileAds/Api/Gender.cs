namespace GoogleMobileAds.Api
{
    // Gender values used for AdRequest.
    public enum Gender
    {
        /// <summary>
        /// Unknown is zero, so a default Gender reads as Unknown.
        /// </summary>
        Unknown = 0,
        Male,
        Female
    };
}
