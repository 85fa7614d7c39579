using System;
using UnityEngine;

namespace CustomService
{
/// <summary>
/// Wraps one IAdsProvider, re-raises its events, and adds offline checks and one-shot rewarded
/// callbacks.
/// </summary>
public class AdsManager : IAdsProvider
{
    
    public event Action<String> BannerClick;

    public event Action InterstitialShow;
    public event Action<String> InterstitialShown;
    public event Action<String> InterstitialClick;
    public event Action InterstitialClosed;
    
    public event Action<String> RewardedShown;
    public event Action<String> RewardedComplete;
    public event Action<String> RewardedClick;
    public event Action RewardedClose;
    
    public event Action AdsStart;
    public event Action AdsStop;
    
    private const String ADS_KEY = "AdsEnabled";
    
    private Action<Boolean> _intersitialFinishedCallback;
    private Action<Boolean> _rewardedCompleteCallback;

    public static Boolean IsInternetAvailable
    {
        get
        {
            return Application.internetReachability != NetworkReachability.NotReachable;
        }
    }

    private IAdsProvider _provider;
    public AdsManager(IAdsProvider provider)
    {
        if (provider == null)
            throw new ArgumentNullException();

        _provider = provider;

        _provider.BannerClick += OnBannerClick;
        _provider.InterstitialShow += OnInterstitialShow;
        _provider.InterstitialShown += OnInterstitialShown;
        _provider.InterstitialClick += OnInterstitialClick;
        _provider.InterstitialClosed += OnInterstitialClosed;
        _provider.RewardedShown += OnRewardedShown;
        _provider.RewardedComplete += OnRewardedComplete;
        _provider.RewardedClick += OnRewardedClick;
        _provider.RewardedClose += OnRewardedClose;

        // This logging handler means the delegate is never null, so OnInterstitialClosed always
        // invokes it.
        _intersitialFinishedCallback += (b) => { Debug.LogFormat("Dev: Interstitial finished"); };
    }

    /// <summary>
    /// Initializes this manager.
    /// </summary>
    public void InitModule()
    {
        _provider.InitModule();
    }

    /// <summary>
    /// Determines whether the specified placement is hidden.
    /// </summary>
    /// <returns><c>true</c> if banner placement is hidden; otherwise, <c>false</c>.</returns>
    /// <param name="placement">Placement.</param>
    public Boolean IsBannerHidden(String placement)
    {
        return _provider.IsBannerHidden(placement);
    }

    /// <summary>
    /// Determines whether the interstitial ad on specified placement is ready.
    /// </summary>
    /// <returns><c>true</c> if this instance is interstitial ready; otherwise, <c>false</c>.</returns>
    /// <param name="placement">Placement.</param>
    public Boolean IsInterstitialReady(String placement)
    {
        return _provider.IsInterstitialReady(placement);
    }

    public void CacheRewarded(String placement)
    {
        _provider.CacheRewarded(placement);
    }

    /// <summary>
    /// Determines whether the rewarded ad on specified placement is ready.
    /// </summary>
    /// <returns><c>true</c> if this instance is rewarded ad ready; otherwise, <c>false</c>.</returns>
    /// <param name="placement">Placement.</param>
    public Boolean IsRewardedReady(String placement)
    {
        // Returns false while offline without asking the provider.
        if (!IsInternetAvailable)
            return false;

        return _provider.IsRewardedReady(placement);
    }

    /// <summary>
    /// Shows the interstitial ad on specified placement.
    /// </summary>
    /// <param name="adKey">Placement key.</param>
    public virtual Boolean ShowInterstitial(String adKey)
    {
        if (!IsInternetAvailable)
            return false;
        
        return _provider.ShowInterstitial(adKey);
    }

    /// <summary>
    /// Shows the rewarded video on specified placement.
    /// </summary>
    /// <param name="placement">Placement.</param>
    public void ShowRewardedVideo(String placement)
    {
        // While offline, queued callbacks are dropped without being invoked. Neither the reward
        // handler nor the close handler runs, and none of them carries over to the next video.
        if (!IsInternetAvailable)
        {
            _rewardedCompleteCallback = null;
            // Clearing the event also removes handlers added through the public RewardedClose
            // event, not only those added by AddRewardedCloseCallback.
            RewardedClose = null;
            return;
        }

        _provider.ShowRewardedVideo(placement);
    }
    
    
    /// <summary>
    /// Sets the ads sound muted.
    /// </summary>
    /// <param name="mute">If set to <c>true</c> mute.</param>
    public void SetAdsSoundsMuted(Boolean mute)
    {
        _provider.SetAdsSoundsMuted(mute);
    }

    public void SetAdsEnable(Boolean enable)
    {
        _provider.SetAdsEnable(enable);
    }
    
    /// <summary>
    /// Shows the banner on specified placement.
    /// </summary>
    /// <param name="adkey">Placement key.</param>
    public void ShowBanner(String adkey)
    {
        _provider.ShowBanner(adkey);
    }

    /// <summary>
    /// Hides the banner on specified placement.
    /// </summary>
    /// <param name="placement">Placement.</param>
    public void HideBanner(String placement)
    {
        _provider.HideBanner(placement);
    }
	
    private void OnBannerClick(String networkName)
    {
        if (BannerClick != null)
            BannerClick(networkName);
    }

    private void OnInterstitialClosed()
    {
        // AdsStop is raised before the specific close events, so listeners see the ad stop first.
        if (AdsStop != null)
            AdsStop();

        if (InterstitialClosed != null)
            InterstitialClosed();

        if (_intersitialFinishedCallback != null)
            _intersitialFinishedCallback(true);
    }

    private void OnInterstitialShow()
    {
        if (AdsStart != null)
            AdsStart();

        if (InterstitialShow != null)
            InterstitialShow();
    }


    protected virtual void OnInterstitialShown(String value)
    {
        if (InterstitialShown != null)
            InterstitialShown(value);
    }


    private void OnInterstitialClick(String networkName)
    {
        if (InterstitialClick != null)
            InterstitialClick(networkName);
    }

    private void OnRewardedShown(String networkName)
    {
        if (AdsStart != null)
            AdsStart();

        if (RewardedShown != null)
            RewardedShown(networkName);
    }

    /// <summary>
    /// Handlers accumulate with +=. They stay until the next complete, close or offline show, and
    /// are then all cleared together.
    /// </summary>
    public void AddRewardedCompleteCallback(Action<Boolean> act)
    {
        _rewardedCompleteCallback += act;
    }
    public void AddRewardedCloseCallback(Action act)
    {
        RewardedClose += act;
    }

    private void OnRewardedComplete(String networkName)
    {
        if (AdsStop != null)
            AdsStop();
        
        if (RewardedComplete != null)
            RewardedComplete(networkName);

        // The close handlers are cleared here as well, so a close that follows a completed video
        // does not run the fail path. Both are cleared only when a complete callback was queued.
        if (_rewardedCompleteCallback != null)
        {
            _rewardedCompleteCallback(true);
            _rewardedCompleteCallback = null;
            RewardedClose = null;
        }

    }

    private void OnRewardedClick(String networkName)
    {
        if (RewardedClick != null)
            RewardedClick(networkName);
    }

    /// <summary>
    /// Close handlers run once and are then cleared. Any complete callback still queued is dropped,
    /// so closing before completion never grants the reward.
    /// </summary>
    private void OnRewardedClose()
    {
        if (AdsStop != null)
            AdsStop();

        if (RewardedClose != null)
        {
            RewardedClose();
            RewardedClose = null;
        }
        if (_rewardedCompleteCallback != null)
        {
            _rewardedCompleteCallback = null;
        }
    }
    
}
}
