// Plain stand-in for the Google Mobile Ads plug-in (an ad service, not rebuilt): no ad is fetched or shown;
// it keeps whether the banner is up and how many interstitials were shown.
namespace GoogleMobileAds.Api
{
    public enum AdSize { SmartBanner }
    public enum AdPosition { Bottom }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class BannerView
    {
        public static bool showing;
        public BannerView(string adUnitId, AdSize size, AdPosition position) { }
        public void LoadAd(AdRequest request) => showing = true;
        public void Hide() => showing = false;
        public void Destroy() => showing = false;
    }

    public class InterstitialAd
    {
        public static int shown;
        bool loaded;
        public InterstitialAd(string adUnitId) { }
        public void LoadAd(AdRequest request) => loaded = true;
        public bool IsLoaded() => loaded;
        /// <summary>
        /// Counts a show only once LoadAd has run.
        /// </summary>
        public void Show() => shown += loaded ? 1 : 0;
        public void Destroy() => loaded = false;
    }
}
