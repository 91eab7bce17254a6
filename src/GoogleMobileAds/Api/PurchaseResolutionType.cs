namespace GoogleMobileAds.Api
{

    /**
    * Possible purchase resolutions for an InAppPurchase.
    */
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// Failure comes first, so a default value of this type reads as Failure.
        /// </summary>
        Failure,
        Success,
        Cancelled,
        InvalidProduct
    };
}
