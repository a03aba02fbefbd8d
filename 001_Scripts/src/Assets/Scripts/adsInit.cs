/*
 * Requests and shows Google Mobile Ads banner and interstitial ads, gated by PlayerPrefs flags
 * such as "FreeAdDayActive", "firstLoad" and "HoldState". The ad objects are static, so they
 * outlive any one component, and each new request destroys the previous ad first. An interstitial
 * is not shown on request. RequestInterstitial raises a flag, and Update then polls each frame
 * until the ad has loaded and shows it once. The static showInter flag is set by other scripts and
 * is read only in Start, so it takes effect when the next adsInit instance starts.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class adsInit : MonoBehaviour {
	
	private static BannerView bannerView;
	private static InterstitialAd interstitial;
	
	
	
	// ***** Public Properties ***** //
    public bool hideBanner;
	public bool hideInterstital;
	public bool showInterstital;
	public bool showBanner;
	public string googleBannerID;
	public string googleInterstitialID;
	public string iosBannerID;
	public string iosInterstitialID;
	
	bool checkIfInterstitialLoaded;
    public static bool showInter;

    int adCount = 0;
	
    void Start() {
        if (showBanner && PlayerPrefs.GetInt("FreeAdDayActive") != 1) {
            RequestBanner();
        }
		if (hideBanner && PlayerPrefs.GetInt ("firstLoad") == 1 && bannerView != null) {
			bannerView.Hide();
		}

		if (showInterstital && (PlayerPrefs.GetInt("HoldState")) == 0 && PlayerPrefs.GetInt("FreeAdDayActive") != 1) {

			// On the first qualifying start, only "firstLoad" is stored and no interstitial is
			// requested, so interstitials begin from the next start onward.
			if(PlayerPrefs.GetInt("firstLoad") == 1)
			{
			RequestInterstitial();
			}
			else
			{
				PlayerPrefs.SetInt("firstLoad", 1);
			}
		}
        if (showInter)
        {
            showInter = false;
            adCount++;
            // adCount starts at 0 on every instance and Start runs once, so it is 1 here, and the
            // interstitial is shown only if one already exists from an earlier request.
            if (adCount == 1 && interstitial != null)
            {
                interstitial.Show();
            }
        }
	}

    void Update()
    {
        // The flag is cleared before Show, so each request leads to at most one display.
        if (checkIfInterstitialLoaded && PlayerPrefs.GetInt("FreeAdDayActive") != 1 && interstitial.IsLoaded()) {
		
			checkIfInterstitialLoaded = false;	
			interstitial.Show();			
		}
		// Checked every frame, so a banner still showing when the flag turns on is hidden.
		if (PlayerPrefs.GetInt("FreeAdDayActive") == 1 && bannerView != null) {
			bannerView.Hide();
		}
    }



	private void RequestBanner()
	{
		// Create a smart banner at the bottom of the screen.
		if (bannerView != null) bannerView.Destroy();
		bannerView = new BannerView(googleBannerID , AdSize.SmartBanner , AdPosition.Bottom);
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		
		// Load the banner with the request.
        bannerView.LoadAd(request); 
	}
	
	
	private void RequestInterstitial()
	{
		// Initialize an InterstitialAd.
		if (interstitial != null) interstitial.Destroy();
		interstitial = new InterstitialAd(googleInterstitialID);

		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		
		// Load the interstitial with the request.
		interstitial.LoadAd(request);
		checkIfInterstitialLoaded = true;
	}
	

}
