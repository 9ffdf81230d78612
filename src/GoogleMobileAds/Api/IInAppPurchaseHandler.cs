namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Interface to handle In App Purchase.
    /// </summary>
    public interface IInAppPurchaseHandler
    {
        /// <summary>
        /// This method will be invoked when the user has tapped the buy button 
        /// and is authorized to make a purchase. 
        /// </summary>
        /// <param name="result">Result.</param>
        void OnInAppPurchaseFinished(IInAppPurchaseResult result);

        /// <summary>
        /// Determines whether the sku is a valid purchase
        /// </summary>
        /// <returns><c>true</c> if this instance is valid purchase.</returns>
        /// <param name="sku">Sku.</param>
        bool IsValidPurchase (string sku);

        /// <summary>
        /// The public key of the Android account. This is required for local 
        /// purchase validation on Android.
        /// </summary>
        /// <value>The android public key.</value>
        string AndroidPublicKey { get; }
    }
}
