/*
 * Callbacks for banner events: loading, with a precache flag, failing to load, being shown and
 * being clicked.
 */
namespace AppodealAds.Unity.Common
{
    public interface IBannerAdListener
    {
        void onBannerLoaded(bool isPrecache);
        void onBannerFailedToLoad();
        void onBannerShown();
        void onBannerClicked();
    }
}
