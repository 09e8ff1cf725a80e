// Stand-in for the Google Mobile Ads plug-in's request types (GoogleMobileAds.Api): only the names the game's
// interfaces use.
namespace GoogleMobileAds.Api
{
	public class AdSize { }
	public class AdRequest { }
}
