// Stand-ins for the ad services GoogleMobileAds.Api (AdMob banners), ChartboostSDK (interstitials) and ADGUnitySDK
// (ADG banners). Ads are not rebuilt: each call logs what it was asked to do.
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Top, Bottom }

	public class AdSize
	{
		readonly string name;
		AdSize(string name) { this.name = name; }
		public static readonly AdSize SmartBanner = new AdSize("SmartBanner");
		public override string ToString() => name;
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public class BannerView
	{
		readonly string adUnitId;
		readonly AdSize size;
		readonly AdPosition position;

		public BannerView(string adUnitId, AdSize size, AdPosition position)
		{
			this.adUnitId = adUnitId; this.size = size; this.position = position;
		}

		/// <summary>
		/// Only logs the request in this stub; the real BannerView fetches a banner ad and shows it
		/// at the given position.
		/// </summary>
		public void LoadAd(AdRequest request) => Engine.Log($"Ad: AdMob banner {adUnitId} {size} at {position} requested");
	}
}

namespace ChartboostSDK
{
	public class CBLocation
	{
		readonly string name;
		CBLocation(string name) { this.name = name; }
		public static readonly CBLocation HomeScreen = new CBLocation("Home Screen");
		public override string ToString() => name;
	}

	public static class Chartboost
	{
		public static void cacheInterstitial(CBLocation location) => Engine.Log($"Ad: Chartboost cache interstitial at {location}");
		/// <summary>
		/// Only logs in this stub, while the real Chartboost call shows a full-screen interstitial
		/// ad.
		/// </summary>
		public static void showInterstitial(CBLocation location) => Engine.Log($"Ad: Chartboost show interstitial at {location}");
	}
}

public static class ADGUnitySDK
{
	public static void initADG() => Engine.Log("Ad: ADG init");
	public static void loadADG() => Engine.Log("Ad: ADG load");
}
