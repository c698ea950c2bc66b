// Stand-in for the Android AdMob controller: rewarded videos load on the next frame and play through with a log line; no networking.
using System;
using SA.Common.Pattern;
using UnityEngine;

public class AndroidAdMobController : Singleton<AndroidAdMobController>
{
	public event Action OnRewardedVideoLoaded;
	public event Action<int> OnRewardedVideoAdFailedToLoad;
	public event Action OnRewardedVideoAdLeftApplication;
	public event Action OnRewardedVideoAdOpened;
	public event Action OnRewardedVideoStarted;
	public event Action OnRewardedVideoAdClosed;
	public event Action<string, int> OnRewarded;

	bool _isVideoLoaded;

	public void StartRewardedVideo()
	{
		Engine.Schedule(0, () => { Loaded(); ShowRewardedVideo(); });
	}

	/// <summary>
	/// The answer comes later, as from the ad network: after the show that asked for it.
	/// </summary>
	public void LoadRewardedVideo()
	{
		Engine.Schedule(0, Loaded);
	}

	void Loaded()
	{
		_isVideoLoaded = true;
		if (OnRewardedVideoLoaded != null)
		{
			OnRewardedVideoLoaded();
		}
	}

	/// <summary>
	/// Only a loaded video shows: opened, started, rewarded one coin, then closed; it is spent by
	/// showing.
	/// </summary>
	public void ShowRewardedVideo()
	{
		if (!_isVideoLoaded)
		{
			return;
		}
		_isVideoLoaded = false;
		Debug.Log("[ad] rewarded video shown");
		if (OnRewardedVideoAdOpened != null)
		{
			OnRewardedVideoAdOpened();
		}
		if (OnRewardedVideoStarted != null)
		{
			OnRewardedVideoStarted();
		}
		if (OnRewarded != null)
		{
			OnRewarded("coins", 1);
		}
		if (OnRewardedVideoAdClosed != null)
		{
			OnRewardedVideoAdClosed();
		}
	}
}
