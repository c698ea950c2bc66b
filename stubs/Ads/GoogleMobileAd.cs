// Stand-in for the Google Mobile Ad plugin: interstitials load at once and play through, banners load a frame later; no networking.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class GoogleMobileAd
{
	public static event Action OnInterstitialLoaded;
	public static event Action OnInterstitialFailedLoading;
	public static event Action OnInterstitialOpened;
	public static event Action OnInterstitialClosed;
	public static event Action OnInterstitialLeftApplication;

	// Never raised: the stand-in has no in-app ads.
	public static event Action<string> OnAdInAppRequest;

	// Banners not destroyed, by id.
	internal static readonly Dictionary<int, GoogleMobileAdBanner> Banners = new Dictionary<int, GoogleMobileAdBanner>();

	static bool _isInterstitialLoaded;
	static int _lastBannerId;

	public static void Init()
	{
	}

	public static void StartInterstitialAd()
	{
		LoadInterstitialAd();
		ShowInterstitialAd();
	}

	public static void LoadInterstitialAd()
	{
		_isInterstitialLoaded = true;
		Raise(OnInterstitialLoaded);
	}

	/// <summary>
	/// Only a loaded interstitial shows; it is spent by showing.
	/// </summary>
	public static void ShowInterstitialAd()
	{
		if (!_isInterstitialLoaded)
		{
			return;
		}
		_isInterstitialLoaded = false;
		Debug.Log("[ad] interstitial shown");
		Raise(OnInterstitialOpened);
		Raise(OnInterstitialClosed);
	}

	public static GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size)
	{
		return CreateBanner();
	}

	public static GoogleMobileAdBanner CreateAdBanner(int x, int y, GADBannerSize size)
	{
		return CreateBanner();
	}

	static GoogleMobileAdBanner CreateBanner()
	{
		var banner = new GoogleMobileAdBanner(++_lastBannerId);
		Banners[banner.id] = banner;
		return banner;
	}

	public static void DestroyBanner(int id)
	{
		Banners[id].Hide();
		Banners.Remove(id);
	}

	public static void RecordInAppResolution(GADInAppResolution resolution)
	{
	}

	// Handlers of destroyed Unity objects are skipped.
	static void Raise(Action handlers)
	{
		if (handlers == null)
		{
			return;
		}
		foreach (Action handler in handlers.GetInvocationList())
		{
			var target = handler.Target as UnityEngine.Object;
			if ((object)target == null || target != null)
			{
				handler();
			}
		}
	}
}
