// Stand-in for the ad plug-in's AdRequest, which the ad client interfaces take; no ad service here.
namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }
}
