using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Defines host part API for banner ad.
    /// </summary>
    /// <remarks> This interface is the host interface and should be mapped to
    /// the native Java/Objective C API.
    /// </remarks>
    internal interface IGoogleMobileAdsBannerClient
    {
        /// <summary>
        /// Creates a banner view.
        /// </summary>
        /// <param name="adUnitId">Ad unit ID.</param>
        /// <param name="adSize">Ad size.</param>
        /// <param name="position">Position of the banner ad.</param>
        void CreateBannerView(
            string adUnitId,
            AdSize adSize,
            AdPosition position);

        /// <summary>
        /// Loads the banner ad.
        /// </summary>
        /// <param name="request">Ad request.</param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Shows the banner ad.
        /// </summary>
        void ShowBannerView();

        /// <summary>
        /// Hides the banner ad.
        /// </summary>
        void HideBannerView();

        /// <summary>
        /// Destroys the banner ad.
        /// </summary>
        void DestroyBannerView();
    }
}
