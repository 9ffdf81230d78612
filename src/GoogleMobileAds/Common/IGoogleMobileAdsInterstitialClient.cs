using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Defines host part API for interstitials.
    /// </summary>
    /// <remarks> This interface is the host interface and should be mapped to
    /// the native Java/Objective C API.
    /// </remarks>
    internal interface IGoogleMobileAdsInterstitialClient
    {
        /// <summary>
        /// Creates the interstial ad.
        /// </summary>
        /// <param name="adUnitId">Ad unit ID.</param>
        void CreateInterstitialAd(string adUnitId);

        /// <summary>
        /// Loads the interstitial ad.
        /// </summary>
        /// <param name="request">Ad request.</param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Determines whether the interstitial ad is loaded.
        /// </summary>
        /// <returns><c>true</c> if the interstitial ad is already loaded;
        /// otherwise, <c>false</c>.
        /// </returns>
        bool IsLoaded();

        /// <summary>
        /// Displays the interstitial ad.
        /// </summary>
        void ShowInterstitial();

        /// <summary>
        /// Destroys the interstitial ad.
        /// </summary>
        void DestroyInterstitial();

        /// <summary>
        /// Sets the in app purchase parameters.
        /// </summary>
        /// <param name="listener">Listener.</param>
        /// <param name="androidPublicKey">Android public key.</param>
        void SetInAppPurchaseParams(IInAppPurchaseListener listener, string androidPublicKey);
    }
}
