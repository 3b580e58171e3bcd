// Stand-in for the ad plugin's AdRequest (not the plugin): the ad interfaces in src/ name it and nothing calls a member of it.
namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }
}
