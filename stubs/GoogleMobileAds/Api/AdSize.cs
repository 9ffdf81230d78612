// Stand-in for the ad plug-in's AdSize, which the ad client interfaces take; no ad service here.
namespace GoogleMobileAds.Api
{
    public class AdSize
    {
    }
}
