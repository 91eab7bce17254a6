using System;

namespace GoogleMobileAds.Api
{
    /**
     * Interface which defines the public properties and methods available for an
     * in-app purchase.
     */
    public interface ICustomInAppPurchase
    {

        // Convenience getter to access the product ID of this purhchase if available.
        string ProductId
        {
            // Read-only here; callers cannot set the product ID through this interface.
            get;
        }

        // Set purchase resolution. A managed custom in-app purchase starts at
        // PurchaseResolutionType.Unknown could support several state transitions before reaching a
        // final PurchaseResolutionType. A number of potential state transitions are allowed with the
        // constraint that once a purchase arrives at PurchaseResolutionType.Success or
        // PurchaseResolutionType.InvalidProduct it cannot transition to any other state.
        void RecordResolution(PurchaseResolutionType resolution);
    };

    /**
     * Interface implementing the callbacks used by a new custom in-app purchase flow.
     */
    public interface ICustomInAppPurchaseProcessor
    {

        // This method is called when the ad generates an in-app purchase request.
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    };

    /**
     * Interface which represents the results of a purchase.
     */
    public interface IInAppPurchaseResult
    {

        // Convenience getter to access the product ID of this purhchase if available.
        string ProductId
        {
            // Read-only here, like the purchase's ProductId.
            get;
        }

        // Call this method after attempting to finish the transaction with the store. We will not
        // attempt to verify the purchase until this method is called.
        void FinishPurchase();
    };

    /**
     * Interface implementing the callbacks used by a default in-app purchase flow.
     */
    public interface IDefaultInAppPurchaseProcessor
    {

        // This method is called when an in-app purchase transation completes. IInAppPurchaseResult
        // contains info about the product ID and the finishPurchase() method.
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        // This method is conly called on Android.
        bool IsValidPurchase(string sku);

        // This method is called is unsupported. To obtain the Android Public Key go to the Google
        // Play Developer Console
        // https://play.google.com/apps/publish/Home
        // Select your App.
        // Go to: Monetize > Monetization setup > Licensing.
        // Key is under the heading: "Your license key for this application".
        string AndroidPublicKey
        {
            // Read-only; the implementer supplies the key.
            get;
        }
    };
}
