using UnityEngine;

/// <summary>
/// Shows an interstitial on the complete, failed and back-to-menu screens through the scene's
/// GoogleAdMobTest.
/// </summary>
public class AdInitializer {
	public static void ShowGameCompleteScreenAdd () {
		ShowInterstitial ();
	}
	public static void ShowGameFaillScreenAdd () {
		ShowInterstitial ();
	}
	public static void ShowBackToMainMenuScreenAdd () {
		ShowInterstitial ();
	}
	static void ShowInterstitial () {
		GoogleAdMobTest ads = Object.FindObjectOfType<GoogleAdMobTest> ();
		ads.RequestInterstitial ();
		ads.ShowAd ();
	}
}
