// Stand-ins for the ad networks' plug-ins (Chartboost, AdMob, Vungle, Unity Ads). No network: each
// prints what it is asked ("ad: ...") and keeps the state its callers read.
using System;
using UnityEngine;

public class ChartboostAd
{
	static readonly ChartboostAd instance = new ChartboostAd();
	/// <summary>Called when an interstitial has loaded and can be shown.</summary>
	public Action didCacheInterstitial;

	public static ChartboostAd Instance() { return instance; }
	public void LoadMoreAppsAd() { Debug.Log("ad: chartboost loads the cross-promo"); }

	public void LoadInterstitialAd(bool autoReload)
	{
		Debug.Log("ad: chartboost loads an interstitial");
		if (didCacheInterstitial != null) didCacheInterstitial();
	}

	public void ShowInterstitialAd() { Debug.Log("ad: chartboost shows an interstitial"); }
}

public class AdmobAd
{
	public enum BannerAdType { SmartBanner }
	public enum AdLayout { center_bottom }

	static readonly AdmobAd instance = new AdmobAd();
	public bool bannerVisible;

	public static AdmobAd Instance() { return instance; }
	public void LoadInterstitialAd(bool autoReload) { Debug.Log("ad: admob loads an interstitial"); }
	public void ShowInterstitialAd() { Debug.Log("ad: admob shows an interstitial"); }

	public void LoadBannerAd(BannerAdType adType, AdLayout layout)
	{
		bannerVisible = true;
		Debug.Log("ad: admob shows a " + adType + " banner at " + layout);
	}

	public void ShowBannerAd()
	{
		bannerVisible = true;
		Debug.Log("ad: admob banner shown");
	}

	public void HideBannerAd()
	{
		bannerVisible = false;
		Debug.Log("ad: admob banner hidden");
	}
}

public class VungleAd
{
	static readonly VungleAd instance = new VungleAd();
	/// <summary>Called when a video ends, with whether it was watched to the end.</summary>
	public Action<bool> onAdFinished;
	bool cached = true;

	public static VungleAd Instance() { return instance; }

	/// <summary>True until PlayAd uses the video; a call that finds none caches a new one.</summary>
	public bool IsAdCached()
	{
		bool wasCached = cached;
		cached = true;
		return wasCached;
	}

	public void PlayAd()
	{
		cached = false;
		Debug.Log("ad: vungle plays a video");
		if (onAdFinished != null) onAdFinished(true);
	}
}

public static class UnityAdsHelper
{
	public static bool IsReady() { return true; }

	public static void ShowAd(string zone, Action onFinished, Action onSkipped, Action onFailed, Action onContinue)
	{
		Debug.Log("ad: unity ads plays a video");
		onFinished();
	}
}
