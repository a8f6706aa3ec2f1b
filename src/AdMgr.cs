/*
 * Keeps one ad manager alive across scenes and decides which ad networks to load each time a scene
 * starts. Init reads the no-ads purchase from PlayerPrefs, loads the cross-promo ad until one has
 * been shown, and loads interstitials and the bottom banner only while ads are on. Call
 * IsVideoCached before ShowVideoAd, because that check records which network has a rewarded video
 * ready. Both networks' completion callbacks reach ProcessReward with the reward type stored at
 * show time.
 */
using UnityEngine;

public class AdMgr : MonoBehaviour
{
	public static bool HasInterstitial;
	private static bool _showingCrossPromo;
	private static bool isVideoCachedVungle;
	private static bool isVideoCachedUnityAds;
	private static IncentivizedAdType incentivizedWatchType;
	public static AdMgr Instance;

	/// <summary>
	/// Cleared once a cross-promo is shown and never set back, so later Init calls stop loading it.
	/// </summary>
	private static bool canShowCrossPromo = true;
	private static bool showAds = true;

	public static bool ShowingCrossPromo
	{
		get { return _showingCrossPromo; }
		set
		{
			_showingCrossPromo = value;
			if (_showingCrossPromo)
			{
				canShowCrossPromo = false;
			}
		}
	}

	public static bool ShowAds
	{
		get { return showAds; }
		set
		{
			showAds = value;
			if (!showAds)
			{
				HideBannerAd();
			}
		}
	}

	/// <summary>
	/// Re-runs Init on every later scene load so the no-ads flag and ad loads are refreshed; Start
	/// covers the first scene.
	/// </summary>
	void OnLevelWasLoaded(int level)
	{
		Init();
	}

	public void Awake()
	{
		if (Instance == null)
		{
			Instance = this;
			DontDestroyOnLoad(this.gameObject);
			VungleAd.Instance().onAdFinished = OnAdViewed;
			ChartboostAd.Instance().didCacheInterstitial = () => HasInterstitial = true;
		}
		else
		{
			// A second copy, such as one placed in a reloaded scene, is removed at once so only
			// the first instance survives.
			DestroyImmediate(this.gameObject);
		}
	}

	void Start()
	{
		Init();
	}

	void Init()
	{
		// A stored value above zero means no-ads was bought; a missing key or zero keeps ads on.
		// The field is set directly, so the banner is not hidden from here.
		if (PlayerPrefs.HasKey(Billing.NO_ADS_SKU) && PlayerPrefs.GetInt(Billing.NO_ADS_SKU) > 0)
		{
			showAds = false;
		}
		else
		{
			showAds = true;
		}

		if (canShowCrossPromo)
		{
			LoadMoreAppsAd();
		}

		if (showAds)
		{
			LoadInterstitials();
			LoadBannerAd();
		}
	}

	static void LoadMoreAppsAd()
	{
		ChartboostAd.Instance().LoadMoreAppsAd();
	}

	static void LoadInterstitials()
	{
		ChartboostAd.Instance().LoadInterstitialAd(true);
		AdmobAd.Instance().LoadInterstitialAd(true);
	}

	static void LoadBannerAd()
	{
		AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.SmartBanner, AdmobAd.AdLayout.center_bottom);
	}

	public static bool IsVideoCached()
	{
		// Both flags are reset on every call, and Vungle wins when both networks are ready.
		isVideoCachedVungle = false;
		isVideoCachedUnityAds = false;
		if (VungleAd.Instance().IsAdCached())
		{
			isVideoCachedVungle = true;
			return true;
		}
		if (UnityAdsHelper.IsReady())
		{
			isVideoCachedUnityAds = true;
			return true;
		}
		return false;
	}

	public static float ShowVideoAd(IncentivizedAdType type)
	{
		incentivizedWatchType = type;
		if (isVideoCachedVungle)
		{
			VungleAd.Instance().PlayAd();
		}
		else if (isVideoCachedUnityAds)
		{
			UnityAdsHelper.ShowAd(null, OnFinished, OnSkipped, OnFailed, OnContinue);
		}
		return 0f;
	}

	public static void ShowBannerAd()
	{
		if (!showAds)
			return;
		AdmobAd.Instance().ShowBannerAd();
	}

	public static void HideBannerAd()
	{
		AdmobAd.Instance().HideBannerAd();
	}

	static void ProcessReward()
	{
		switch (incentivizedWatchType)
		{
			case IncentivizedAdType.CharacterUnlock:
				break;
			case IncentivizedAdType.Revive:
				break;
			default:
				Debug.LogError("need to implement " + incentivizedWatchType.ToString());
				break;
		}
	}

	static void OnFinished()
	{
		ProcessReward();
	}

	static void OnSkipped()
	{
	}

	static void OnFailed()
	{
	}

	static void OnContinue()
	{
	}

	public static void OnAdViewed(bool isCompletedView)
	{
		if (isCompletedView)
		{
			ProcessReward();
		}
	}
}
