// Stand-in for the Google Mobile Ads service: no network, a load always succeeds, and a show is
// logged and counted in ShowCount for the host to read.
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build ()
			{
				return new AdRequest ();
			}
		}
	}

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize ();
	}

	public enum AdPosition
	{
		Top
	}

	public class InterstitialAd
	{
		public static int ShowCount;
		readonly string adUnitId;
		bool loaded;

		public InterstitialAd (string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd (AdRequest request)
		{
			loaded = true;
		}

		public bool IsLoaded ()
		{
			return loaded;
		}

		public void Show ()
		{
			Debug.Log ("Interstitial shown: " + adUnitId);
			ShowCount++;
		}
	}

	public class BannerView
	{
		public static int ShowCount;
		readonly string adUnitId;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd (AdRequest request)
		{
		}

		public void Show ()
		{
			Debug.Log ("Banner shown: " + adUnitId);
			ShowCount++;
		}
	}
}
