/*
 * Wraps the GoogleMobileAd and AndroidAdMobController plugins behind one persistent singleton that
 * loads and shows interstitials, rewarded videos and banners. Awake keeps the first instance
 * across scenes and reads the stored ads-off flag. It then subscribes to plugin callbacks in Init
 * and creates a smart banner. Callers pass handlers into the Start, Load and Show methods, and
 * these are added without duplicates to private events. The plugin callbacks raise those events
 * and update the ready flags. Interstitial and video handlers are cleared on every scene load,
 * while smart banner handlers are not.
 */
using UnityEngine;
using System;
using System.Linq;
using UnityEngine.SceneManagement;

public class AdsManager : MonoBehaviour{

	/// <summary>
	/// Set by the first Awake to run; later copies are destroyed, so this points at the surviving
	/// object.
	/// </summary>
	public static AdsManager instance;
	
	private const string MY_BANNERS_AD_UNIT_ID = "ca-app-pub-3940256099942544/6300978111";
	private const string MY_INTERSTISIALS_AD_UNIT_ID = "ca-app-pub-3940256099942544/1033173712";
	private const string MY_REWARDED_VIDEO_AD_UNIT_ID = "ca-app-pub-3940256099942544/5224354917";

	/// <summary>
	/// Plain banner made by BannerCreate; it is null before that and after BannerDestroy, and the
	/// other plain-banner methods dereference it without a null check.
	/// </summary>
	private GoogleMobileAdBanner Banner;
	/// <summary>
	/// Made in Awake when ads are on, or by any later SmartBannerCreate call, which replaces the
	/// reference without calling DestroyBanner on the earlier one.
	/// </summary>
	private GoogleMobileAdBanner SmartBanner;

	/// <summary>
	/// True after a load succeeds; set false on load failure and again when the ad opens, so it
	/// reports ready only between a successful load and the next open. Closing leaves it unchanged.
	/// </summary>
	private bool IsInterstisialsAdReady;
	/// <summary>
	/// True after a rewarded video loads; set false on load failure and on close but not on open,
	/// so it stays true while the video plays.
	/// </summary>
	private bool IsVideoAdReady;

	/// <summary>
	/// False when the PlayerPrefs key RestoreAd holds any value other than 0. The Start, Load and
	/// Show ad methods do not read it; only Awake, Init and AreAdsEnable do.
	/// </summary>
	private bool ShouldDisplayAds;

	/// <summary>
	/// When this has no value, BannerCreate places the banner at a fixed position instead of at an
	/// anchor.
	/// </summary>
	private TextAnchor? BannerPosition;
    private TextAnchor SmartBannerPosition = TextAnchor.LowerCenter;

    //interstitail callback
    public event Action<bool> OnInterstitailLoad
    {
        add
        {
            // GetInvocationList cannot be called on a null delegate, so the null test comes first.
            // Contains compares delegates by method and target, so adding the same handler twice
            // keeps one copy, and it fires once per callback. Every add accessor below uses the
            // same check.
            if (_onInterstitailLoad == null || !_onInterstitailLoad.GetInvocationList().Contains(value))
            {
                _onInterstitailLoad += value;
            }
        }
        remove
        {
            // Removing a handler that is not subscribed leaves the event unchanged.
            _onInterstitailLoad -= value;
        }
    }

    public event Action OnInterstitailOpen
    {
        add
        {
            if (_onInterstitailOpen == null || !_onInterstitailOpen.GetInvocationList().Contains(value))
            {
                _onInterstitailOpen += value;
            }
        }
        remove
        {
            _onInterstitailOpen -= value;
        }
    }

    public event Action OnInterstitailClose
    {
        add
        {
            if (_onInterstitailClose == null || !_onInterstitailClose.GetInvocationList().Contains(value))
            {
                _onInterstitailClose += value;
            }
        }
        remove
        {
            _onInterstitailClose -= value;
        }
    }

    /// <summary>
    /// Backing events raised by the plugin callback handlers further down; the public accessors
    /// above only filter what gets added.
    /// </summary>
    private event Action<bool> _onInterstitailLoad;
    private event Action _onInterstitailOpen;
    private event Action _onInterstitailClose;

    //rewared video callback
    public event Action<bool> OnVideoLoad
    {
        add
        {
            if (_onVideoLoad == null || !_onVideoLoad.GetInvocationList().Contains(value))
            {
                _onVideoLoad += value;
            }
        }
        remove
        {
            _onVideoLoad -= value;
        }
    }

    public event Action OnVideoOpen
    {
        add
        {
            if (_onVideoOpen == null || !_onVideoOpen.GetInvocationList().Contains(value))
            {
                _onVideoOpen += value;
            }
        }
        remove
        {
            _onVideoOpen -= value;
        }
    }

    public event Action OnVideoClose
    {
        add
        {
            if (_onVideoClose == null || !_onVideoClose.GetInvocationList().Contains(value))
            {
                _onVideoClose += value;
            }
        }
        remove
        {
            _onVideoClose -= value;
        }
    }

    public event Action OnVideoRewarded
    {
        add
        {
            if (_onVideoRewarded == null || !_onVideoRewarded.GetInvocationList().Contains(value))
            {
                _onVideoRewarded += value;
            }
        }
        remove
        {
            _onVideoRewarded -= value;
        }
    }

    public event Action OnVideoStart
    {
        add
        {
            if(_onVideoStart == null || !_onVideoStart.GetInvocationList().Contains(value))
            {
                _onVideoStart += value;
            }
        }

        remove
        {
            _onVideoStart -= value;
        }
    }

    /// <summary>
    /// Reset sets all five of these to null on each scene load.
    /// </summary>
    private event Action<bool> _onVideoLoad;
    private event Action _onVideoOpen;
    private event Action _onVideoClose;
    private event Action _onVideoRewarded;
    private event Action _onVideoStart;

    //banner callback
    private event Action OnBannerLoaded
    {
        add
        {
            if (_onBannerLoaded == null || !_onBannerLoaded.GetInvocationList().Contains(value))
            {
                _onBannerLoaded += value;
            }
        }
        remove
        {
            _onBannerLoaded -= value;
        }
    }

    private event Action OnBannerFailedLoading
    {
        add
        {
            if (_onBannerFailedLoading == null || !_onBannerFailedLoading.GetInvocationList().Contains(value))
            {
                _onBannerFailedLoading += value;
            }
        }
        remove
        {
            _onBannerFailedLoading -= value;
        }
    }

    private event Action OnBannerOpened
    {
        add
        {
            if (_onBannerOpened == null || !_onBannerOpened.GetInvocationList().Contains(value))
            {
                _onBannerOpened += value;
            }
        }
        remove
        {
            _onBannerOpened -= value;
        }
    }

    private event Action OnBannerClosed
    {
        add
        {
            if (_onBannerClosed == null || !_onBannerClosed.GetInvocationList().Contains(value))
            {
                _onBannerClosed += value;
            }
        }
        remove
        {
            _onBannerClosed -= value;
        }
    }

    private event Action OnBannerLeftApplication
    {
        add
        {
            if (_onBannerLeftApplication == null || !_onBannerLeftApplication.GetInvocationList().Contains(value))
            {
                _onBannerLeftApplication += value;
            }
        }
        remove
        {
            _onBannerLeftApplication -= value;
        }
    }

    /// <summary>
    /// Only SmartBannerCreate's parameters add to these banner events, and Reset does not clear
    /// them, so banner handlers stay subscribed across scene loads.
    /// </summary>
    private event Action _onBannerLoaded;
    private event Action _onBannerFailedLoading;
    private event Action _onBannerOpened;
    private event Action _onBannerClosed;
    private event Action _onBannerLeftApplication;

    void Awake()
	{
		// The first instance becomes the singleton and survives scene loads; any later instance is
		// destroyed at once.
		if(instance == null)
		{
			instance = this;
			DontDestroyOnLoad(gameObject);
		}
		else
		{
			 // DestroyImmediate removes the duplicate within this frame. The return stops it from
			 // reading prefs, subscribing to plugin callbacks a second time and creating a second
			 // smart banner.
			 DestroyImmediate(gameObject);
			 return;
		}


		// A stored 0, or no key at all since 0 is the default, means ads are shown; DisableAds
		// stores 1.
		ShouldDisplayAds = PlayerPrefs.GetInt("RestoreAd", 0) == 0;
        // Init returns early when ads are off, and the smart banner below is created only while
        // ads show.
        Init();
        if (ShouldDisplayAds) SmartBannerCreate(null, null, null, null);
	}

	void Start()
	{
		// Only the surviving instance reaches Start, so this handler is registered once.
		SceneManager.sceneLoaded += OnSceneLoaded;
	}

	void OnSceneLoaded(Scene scene, LoadSceneMode mode)
	{
		// Every scene load, additive ones included because the mode is ignored, drops all
		// interstitial and video handlers.
		Reset();
	}

    /// <summary>
    /// Nulls the backing events directly, bypassing the remove accessors, so every handler goes at
    /// once and callers must pass their callbacks again after a scene change. Banner events are
    /// left as they are.
    /// </summary>
    void Reset()
    {
        //inter
        _onInterstitailLoad = null;
        _onInterstitailOpen = null;
        _onInterstitailClose = null;

        //video
        _onVideoLoad = null;
        _onVideoOpen = null;
        _onVideoClose = null;
        _onVideoRewarded = null;
        _onVideoStart = null;
    }

    /****INIT*/
    public void Init()
	{
		// When ads are off this returns before the plugin is initialised, so no plugin callback is
		// subscribed. EnableAds does not call Init, so turning ads on later in the session does
		// not subscribe them.
		if(!ShouldDisplayAds) return;

		GoogleMobileAd.Init();
		GoogleMobileAd.OnInterstitialLoaded += OnInterstisialsLoaded;
        GoogleMobileAd.OnInterstitialFailedLoading += OnInterstitialFailedLoading;
        GoogleMobileAd.OnInterstitialOpened += OnInterstisialsOpen;
		GoogleMobileAd.OnInterstitialClosed += OnInterstitialClosed;
		GoogleMobileAd.OnInterstitialLeftApplication += OnInterstitialLeftApplication;


		// Rewarded video callbacks come from the AndroidAdMobController singleton rather than from
		// GoogleMobileAd; the video Start, Load and Show methods drive the same singleton.
		SA.Common.Pattern.Singleton<AndroidAdMobController>.Instance.OnRewardedVideoLoaded += HandleOnRewardedVideoLoaded;
		SA.Common.Pattern.Singleton<AndroidAdMobController> .Instance.OnRewardedVideoAdFailedToLoad += OnRewardedVideoAdFailedToLoad;
		SA.Common.Pattern.Singleton<AndroidAdMobController>.Instance.OnRewardedVideoAdLeftApplication += OnRewardedVideoAdLeftApplication;
		SA.Common.Pattern.Singleton<AndroidAdMobController> .Instance.OnRewardedVideoAdOpened += OnRewardedVideoAdOpened;
		SA.Common.Pattern.Singleton<AndroidAdMobController>.Instance.OnRewardedVideoStarted += OnRewardedVideoStarted;
		SA.Common.Pattern.Singleton<AndroidAdMobController>.Instance.OnRewardedVideoAdClosed += HandleOnRewardedVideoAdClosed;
		SA.Common.Pattern.Singleton<AndroidAdMobController>.Instance.OnRewarded += OnRewarded;

		// In-app requests from ads go to OnInAppRequest, which reports success for every product.
		GoogleMobileAd.OnAdInAppRequest += OnInAppRequest;

	}

	public void DisableAds()
	{
		// Only the flag and the stored value change; a smart banner that already exists stays
		// until the caller hides or destroys it.
		ShouldDisplayAds = false;
		PlayerPrefs.SetInt("RestoreAd", 1);
	}

	public bool AreAdsEnable()
	{
		return ShouldDisplayAds;
	}


	public void EnableAds()
	{
		ShouldDisplayAds = true;
		// Stores 0 so that the next Awake turns ads on. Init is not rerun here, so if ads were off
		// at startup the plugin callbacks stay unsubscribed for this session.
		PlayerPrefs.SetInt("RestoreAd", 0);
	}


    /****INTERSTITIAL*/
    /**
     * loadCallback : call when load success, start load then show
     * openCallback : call when show
     * closeCallback : call when close
     **/
    public void StartInterstitialAd(Action<bool> loadCallback, Action openCallback = null, Action closeCallback = null)
    {
        Debug.Log("MY ADS *** INTERSTITIAL : call start.");
        // Handlers stay subscribed after they fire, so a later load or show in the same scene
        // calls them again until Reset clears them on the next scene load.
        if (loadCallback != null) OnInterstitailLoad += loadCallback;
        if (openCallback != null) OnInterstitailOpen += openCallback;
        if (closeCallback != null) OnInterstitailClose += closeCallback;
        // The outcome arrives through OnInterstisialsLoaded or OnInterstitialFailedLoading, which
        // pass true or false to the load handlers.
        GoogleMobileAd.StartInterstitialAd();
    }

    /**
     * loadCallback : call when load success
     **/
    public void LoadInterstitialAd(Action<bool> loadCallback = null)
    {
        Debug.Log("MY ADS *** INTERSTITIAL : call LOAD but don't show");
        if (loadCallback != null) OnInterstitailLoad += loadCallback;
        GoogleMobileAd.LoadInterstitialAd();
    }

    /**
     * openCallback : call when show (when ad is available for showing)
     * closeCallback : call when close;
     **/
    public void ShowInterstitialAd(Action openCallback = null, Action closeCallback = null)
    {
        Debug.Log("MY ADS *** INTERSTITIAL : call SHOW");
        if (openCallback != null) OnInterstitailOpen += openCallback;
        if (closeCallback != null) OnInterstitailClose += closeCallback;
        // The ready flag is not checked before asking the plugin to show.
        GoogleMobileAd.ShowInterstitialAd();
    }

    public bool HasIntersitialReady() {
		return IsInterstisialsAdReady;
	}

	void OnInterstisialsLoaded() {
        Debug.Log("MY ADS *** INTERSTITIAL : call CALLBACK load SUCCESS");
        IsInterstisialsAdReady = true;
        // Handlers receive the ready flag, true here and false from the failure handler, so one
        // Action<bool> covers both outcomes.
        if (_onInterstitailLoad != null) _onInterstitailLoad(IsInterstisialsAdReady);
    }

    void OnInterstitialFailedLoading()
    {
        Debug.Log("MY ADS *** INTERSTITIAL : call CALLBACK load FAIL");
        IsInterstisialsAdReady = false;
        if (_onInterstitailLoad != null) _onInterstitailLoad(IsInterstisialsAdReady);
    }


    void OnInterstisialsOpen()
    {
        Debug.Log("MY ADS *** INTERSTITIAL : call CALLBACK open");
        // Opening uses up the loaded ad, so HasIntersitialReady returns false until the next
        // successful load.
        IsInterstisialsAdReady = false;
        if (_onInterstitailOpen != null) _onInterstitailOpen();
    }


    void OnInterstitialClosed()
	{
        Debug.Log("MY ADS *** INTERSTITIAL : call CALLBACK close");
        // The ready flag stays false, as it was set on open.
        if (_onInterstitailClose != null) _onInterstitailClose();
    }


	void OnInterstitialLeftApplication() {}

	/****REWARD MEDIA, REQUIRE USER-WATCHING BUT HIGH REWARD***/
    /**
     * closeCallBack : passed in close callback of reward media
     * rewardCallBack : passed in reward callback of reward media
     **/
    public void StartRewardedVideoAd(Action<bool> loadCallback = null,
                                        Action startCallback = null,
                                        Action openCallback = null,
                                        Action closeCallback = null,
                                        Action rewardCallback = null)
    {
        Debug.Log("MY ADS *** VIDEO : call LOAD and SHOW immediately");
        // As with interstitials, handlers added here keep firing on later videos until the next
        // scene load clears them.
        if (loadCallback != null) OnVideoLoad += loadCallback;
        if (startCallback != null) OnVideoStart += startCallback;
        if (openCallback != null) OnVideoOpen += openCallback;
        if (closeCallback != null) OnVideoClose += closeCallback;
        if (rewardCallback != null) OnVideoRewarded += rewardCallback;

        // The plugin is asked to load and then show. The load handlers get the outcome the same
        // way as with LoadRewardedVideoAd.
        SA.Common.Pattern.Singleton<AndroidAdMobController>.Instance.StartRewardedVideo();    
    }

    /**
     * loadCallback : passed in load callback of reward media
     **/
    public void LoadRewardedVideoAd(Action<bool> loadCallback = null)
    {
        Debug.Log("MY ADS *** VIDEO : only call LOAD, but don't show now");
        if (loadCallback != null) OnVideoLoad += loadCallback;

        SA.Common.Pattern.Singleton<AndroidAdMobController>.Instance.LoadRewardedVideo();
    }

    /**
     * closeCallBack : passed in close callback of reward media
     * rewardCallBack : passed in reward callback of reward media
     **/
    public void ShowRewardedVideoAd(Action startCallback = null,
                                    Action openCallback = null,
                                    Action closeCallback = null,
                                    Action rewardCallback = null)
    {
        Debug.Log("MY ADS *** VIDEO : call SHOW as if loaded success");
        if (startCallback != null) OnVideoStart += startCallback;
        if (openCallback != null) OnVideoOpen += openCallback;
        if (closeCallback != null) OnVideoClose += closeCallback;
        if (rewardCallback != null) OnVideoRewarded += rewardCallback;

        Debug.Log("IS VIDEO Ready= " + IsVideoAdReady);
        // Shows without checking IsVideoAdReady; the flag is only logged above.
        SA.Common.Pattern.Singleton<AndroidAdMobController>.Instance.ShowRewardedVideo();  
    }

	public bool HasRewardedVideoReady()
	{
		// Always true in the editor, whatever the flag. On devices it reflects the last load, load
		// failure or close.
		if(Application.isEditor) return true;
		return IsVideoAdReady;
	}

	void HandleOnRewardedVideoLoaded()
	{
        Debug.Log("MY ADS *** VIDEO : call CALLBACK load SUCCESS");
        IsVideoAdReady = true;
        if (_onVideoLoad != null) _onVideoLoad(IsVideoAdReady);
    }

    void HandleOnRewardedVideoAdClosed()
    {
        Debug.Log("MY ADS *** VIDEO : call CALLBACK close");
        // Closing clears the flag, so on a device a new video must load before
        // HasRewardedVideoReady returns true again.
        IsVideoAdReady = false;
        if (_onVideoClose != null) _onVideoClose();
    }


    /// <summary>
    /// The reward type and amount from the plugin are ignored; reward handlers take no arguments.
    /// </summary>
    void OnRewarded(string type, int value)
	{
		Debug.Log("MY ADS *** VIDEO : call CALLBACK reward ***");
        if (_onVideoRewarded != null) _onVideoRewarded();
    }


    void OnRewardedVideoAdFailedToLoad(int code)
	{
        Debug.Log("MY ADS *** VIDEO : call CALLBACK load FAIL");
        IsVideoAdReady = false;
        // Load handlers receive false through the same delegate list that gets true on success.
        if (_onVideoLoad != null) _onVideoLoad(IsVideoAdReady);
	}


	void OnRewardedVideoAdLeftApplication()
	{
		
	}


	/// <summary>
	/// Opening does not change IsVideoAdReady; only a close or a load failure clears it.
	/// </summary>
	void OnRewardedVideoAdOpened()
	{
        Debug.Log("MY ADS *** VIDEO : call CALLBACK open");

        if (_onVideoOpen != null) _onVideoOpen();
	}

	void OnRewardedVideoStarted()
	{
        Debug.Log("MY ADS *** VIDEO : call CALLBACK start");
        if (_onVideoStart != null) _onVideoStart();
	}

    /****BANNER*****/
    //make banner hide
    public void BannerHide()
    {
        // Needs BannerCreate to have run first; Banner is null before that and after
        // BannerDestroy.
        Banner.Hide();
    }

    //create banner
    public void BannerCreate()
    {
        // With BannerPosition unset the banner is placed at 300, 100. Calling again replaces the
        // reference without destroying the earlier banner.
        Banner = BannerPosition != null ? GoogleMobileAd.CreateAdBanner((TextAnchor)BannerPosition, GADBannerSize.BANNER) : GoogleMobileAd.CreateAdBanner(300, 100, GADBannerSize.BANNER);
    }

    //refresh banner
    public void BannerRefresh()
    {
        Banner.Refresh();
    }

    //destroy banner
    public void BannerDestroy()
    {
        // The plugin destroys the banner by id, and the reference is then cleared, so a new
        // BannerCreate is needed before the other plain-banner methods can run.
        GoogleMobileAd.DestroyBanner(Banner.id);
        Banner = null;
    }


    /****NEW SMART BANNER*****/
    //create (optional isShowWhenLoaded as default is true)
    public void SmartBannerCreate(Action loadCallback = null, 
                                    Action failCallback = null, 
                                    Action openCallback = null, 
                                    Action closeCallback = null,
                                    bool isShowWhenLoaded = true)
    {
        Debug.Log("MY ADS *** Smart BANNER : call CREATE , show when load success = " + isShowWhenLoaded);
        // These handlers persist across calls and scene loads, so every banner created here later
        // raises them too.
        if (loadCallback != null) OnBannerLoaded += loadCallback;
        if (failCallback != null) OnBannerFailedLoading += failCallback;
        if (openCallback != null) OnBannerOpened += openCallback;
        if (closeCallback != null) OnBannerClosed += closeCallback;


        // Awake calls this with all defaults, so at startup the banner sits at the lower centre
        // and shows as soon as it loads.
        SmartBanner = GoogleMobileAd.CreateAdBanner(SmartBannerPosition, GADBannerSize.SMART_BANNER);
        SmartBanner.ShowOnLoad = isShowWhenLoaded;

        // The banner's actions are assigned rather than added, so each banner object calls exactly
        // these handlers, which then pass the call on to the private events.
        SmartBanner.OnLoadedAction = OnBannerLoadedAction;
        SmartBanner.OnFailedLoadingAction = OnBannerFailedLoadingAction;
        SmartBanner.OnOpenedAction = OnBannerOpenedAction;
        SmartBanner.OnClosedAction = OnBannerClosedAction;
        SmartBanner.OnLeftApplicationAction = OnBannerLeftApplicationAction;
    }

    //refresh
    public void SmartBannerRefresh()
    {
        Debug.Log("MY ADS *** Smart BANNER : call REFRESH ");
        // There is no null check here; SmartBanner is null after SmartBannerDestroy, or if ads
        // were off in Awake and no create was called.
        SmartBanner.Refresh();
    }

    //destroy
    public void SmartBannerDestroy()
    {
        Debug.Log("MY ADS *** Smart BANNER : call DESTROY ");
        // The id is read before the reference is cleared. After this, SmartBannerHide and
        // SmartBannerShow do nothing until a new create.
        GoogleMobileAd.DestroyBanner(SmartBanner.id);
        SmartBanner = null;
    }

    //hide
    public void SmartBannerHide()
    {
        Debug.Log("MY ADS *** Smart BANNER : call HIDE ");
        // Acts only on a loaded banner that is on screen; otherwise, for example before the first
        // load completes, the call does nothing.
        if (SmartBanner != null && SmartBanner.IsLoaded && SmartBanner.IsOnScreen) SmartBanner.Hide();
    }

    //show
    public void SmartBannerShow()
    {
        Debug.Log("MY ADS *** Smart BANNER : call SHOW ");
        // Shows only a loaded banner that is hidden, so repeated calls, or calls made before
        // loading, do nothing.
        if (SmartBanner != null && SmartBanner.IsLoaded && !SmartBanner.IsOnScreen) SmartBanner.Show();
    }

    public void ChangePosRandom()
	{
		// The int overload of Random.Range excludes the maximum, so on a 1080 by 1920 screen x
		// falls in 0 to 1079 and y in 0 to 1919. This moves the plain Banner, not the smart one.
		Banner.SetBannerPosition(UnityEngine.Random.Range(0, UnityEngine.Screen.width), UnityEngine.Random.Range(0, UnityEngine.Screen.height));
	}


    /// <summary>
    /// The banner argument is unused, so every smart banner created reports through the same
    /// events.
    /// </summary>
    void OnBannerLoadedAction(GoogleMobileAdBanner action)
    {
        Debug.Log("MY ADS *** Smart BANNER : call CALLBACK load SUCCESS");
        if (_onBannerLoaded != null) _onBannerLoaded();
    }

    void OnBannerFailedLoadingAction(GoogleMobileAdBanner action)
    {
        Debug.Log("MY ADS *** Smart BANNER : call CALLBACK load FAIL");
        if (_onBannerFailedLoading != null) _onBannerFailedLoading();
    }

    void OnBannerOpenedAction(GoogleMobileAdBanner action)
    {
        Debug.Log("MY ADS *** Smart BANNER : call CALLBACK open");
        if (_onBannerOpened != null) _onBannerOpened();
    }

    void OnBannerClosedAction(GoogleMobileAdBanner action)
    {
        Debug.Log("MY ADS *** Smart BANNER : call CALLBACK close");
        if (_onBannerClosed != null) _onBannerClosed();
    }

    void OnBannerLeftApplicationAction(GoogleMobileAdBanner action)
    {
        Debug.Log("MY ADS *** Smart BANNER : call CALLBACK banner is on LEFT application");
        if (_onBannerLeftApplication != null) _onBannerLeftApplication();
    }


    /****IN APP*****/
    private void OnInAppRequest(string productId)
    {
        Debug.Log("In App Request for product Id: " + productId + " received");
        // Every request is answered with success, whatever the product id.
        GoogleMobileAd.RecordInAppResolution(GADInAppResolution.RESOLUTION_SUCCESS);
    }
}
