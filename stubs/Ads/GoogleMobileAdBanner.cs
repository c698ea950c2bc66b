// Stand-in for the Google Mobile Ad plugin: a banner that loads on the next frame and shows by a log line.
using System;
using UnityEngine;

public class GoogleMobileAdBanner
{
	public Action<GoogleMobileAdBanner> OnLoadedAction;
	public Action<GoogleMobileAdBanner> OnFailedLoadingAction;
	public Action<GoogleMobileAdBanner> OnOpenedAction;
	public Action<GoogleMobileAdBanner> OnClosedAction;
	public Action<GoogleMobileAdBanner> OnLeftApplicationAction;

	public bool ShowOnLoad = true;

	public int id { get; private set; }

	public bool IsLoaded { get; private set; }

	public bool IsOnScreen { get; private set; }

	internal GoogleMobileAdBanner(int id)
	{
		this.id = id;
		Engine.Schedule(0, Load);
	}

	void Load()
	{
		// A banner destroyed before it loads stays away.
		if (!GoogleMobileAd.Banners.ContainsKey(id))
		{
			return;
		}
		IsLoaded = true;
		if (ShowOnLoad)
		{
			Show();
		}
		if (OnLoadedAction != null)
		{
			OnLoadedAction(this);
		}
	}

	public void Show()
	{
		IsOnScreen = true;
		Debug.Log("[ad] banner " + id + " shown");
	}

	public void Hide()
	{
		IsOnScreen = false;
	}

	public void Refresh()
	{
		Engine.Schedule(0, Load);
	}

	public void SetBannerPosition(int x, int y)
	{
	}
}
