using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// In app purchase listener.
    /// </summary>
    internal interface IInAppPurchaseListener
    {
        /// <summary>
        /// To be called when the In App Purchase happened.
        /// </summary>
        void FireOnInAppPurchaseFinished(IInAppPurchaseResult result);

        /// <summary>
        /// To be called when the 'isValidPurchase' is invoked.
        /// </summary>
        /// <param name="sku">Sku.</param>
        bool FireIsValidPurchase (string sku);
    }
}
