namespace GoogleMobileAds.iOS
{
    /// <summary>
    /// All flags default to false, so a new value selects no ad types.
    /// </summary>
    public struct NativeAdTypes
    {
        // Whether the native app types includes custom native ads.
        public bool CustomTemplateAd;

        // Whether the native app types includes app install ads.
        public bool AppInstallAd;

        // Whether the native app types includes content ads.
        public bool ContentAd;
    }
}
