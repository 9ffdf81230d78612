namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Defines ad listener interface. This interface's methods should be mapped 
    /// with the GoogleMobileAdsCallbacks.
    /// </summary>
    internal interface IAdListener
    {
        /// <summary>
        /// To be called when the ad has successfully loaded.
        /// </summary>
        void FireAdLoaded();

        /// <summary>
        /// To be called when an ad request failed.
        /// </summary>
        /// <param name='message'> 
        /// The error message.
        /// </param>
        void FireAdFailedToLoad(string message);

        /// <summary>
        /// To be called when the ad is displayed on the screen.
        /// </summary>
        void FireAdOpened();

        /// <summary>
        /// To be called when the user is about to return to the application after
        /// clicking on an ad.
        /// </summary>
        void FireAdClosing();

        /// <summary>
        /// To be called when the interstitial ad is closed.
        /// </summary>
        void FireAdClosed();

        /// <summary>
        /// To be called when the user has left the app after ad click.
        /// </summary>
        void FireAdLeftApplication();
    }
}
