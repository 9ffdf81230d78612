namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Interface that allows a publisher to either complete or defer a purchase request.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Finish purchase.
        /// </summary>
        void FinishPurchase();

        /// <summary>
        /// Product identifier of the item to purchase.
        /// </summary>
        /// <value>The product identifier.</value>
        string ProductId { get; }
    }
}
