/*
 * Wraps a Google Mobile Ads interstitial and a top smart banner. Start creates both, so the
 * request and show methods work only after it has run. Each request loads with a default
 * AdRequest, and ShowAd shows the interstitial only once it has loaded.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class GoogleAdMobTest : MonoBehaviour
{
    InterstitialAd interstitial ;
    BannerView bannerView ;

	string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
	string adUnitIdBanner = "YOUR_BANNER_AD_UNIT_ID";


    // Start is called before the first frame update
    void Start()
    {
         interstitial = new InterstitialAd(adUnitId);

         bannerView = new BannerView(adUnitIdBanner, AdSize.SmartBanner, AdPosition.Top);

    }
    public void RequestBanner() {

        Debug.Log("Requesting Banner");
        AdRequest request = new AdRequest.Builder()
                .Build();
                    bannerView.LoadAd(request);
    }
    public void ShowBanner() {
        Debug.Log("Showing Banner");
            bannerView.Show();
    }
    public void ShowAd() {
        Debug.Log("Showing Inter");
        if (interstitial.IsLoaded()) {
            interstitial.Show();
        }
        // If the interstitial has not loaded, ignore the request to show the ad.

    }
    public void RequestInterstitial() {
        Debug.Log("Requesting Inter");
        AdRequest request = new AdRequest.Builder()
                .Build();
                    interstitial.LoadAd(request);
    }

    // Update is called once per frame
    void Update()
    {
        
    }


}
namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Event data for a failed ad load, holding a text Message.
    /// </summary>
    public class AdFailedToLoadEventArgs : System.EventArgs
    {
        public AdFailedToLoadEventArgs() { }
        public string Message { get; set; }
    }
}
