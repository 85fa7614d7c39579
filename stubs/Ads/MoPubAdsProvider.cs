// Stand-in for the MoPub ad network behind CustomService.IAdsProvider: shows no pictures, raises the events a real ad would.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CustomService
{
public class MoPubAdsProvider : MonoBehaviour, IAdsProvider
{
    private const String Network = "MoPub";

    public event Action<String> BannerClick;

    public event Action InterstitialShow;
    public event Action<String> InterstitialShown;
    public event Action<String> InterstitialClick;
    public event Action InterstitialClosed;

    public event Action<String> RewardedShown;
    public event Action<String> RewardedComplete;
    public event Action<String> RewardedClick;
    public event Action RewardedClose;

    public bool Initialized { get; private set; }
    /// <summary>Whether the banner of each placement is on screen.</summary>
    public Dictionary<String, bool> BannerVisible { get; } = new Dictionary<String, bool>();

    public void InitModule()
    {
        Initialized = true;
        Debug.Log("MoPub: initialised");
    }

    public Boolean IsBannerHidden(String placement)
    {
        return !BannerVisible.TryGetValue(placement, out var visible) || !visible;
    }

    public Boolean IsInterstitialReady(String placement)
    {
        return Initialized;
    }

    public void CacheRewarded(String placement)
    {
        Debug.Log($"MoPub: rewarded '{placement}' cached");
    }

    public Boolean IsRewardedReady(String placement)
    {
        return Initialized;
    }

    public Boolean ShowInterstitial(String adKey)
    {
        if (!Initialized)
            return false;
        // Nothing is displayed: all three events fire within this call, whereas a real
        // interstitial closes only when the player dismisses it.
        Debug.Log($"MoPub: interstitial '{adKey}' shown and closed");
        InterstitialShow?.Invoke();
        InterstitialShown?.Invoke(Network);
        InterstitialClosed?.Invoke();
        return true;
    }

    public void ShowRewardedVideo(String placement)
    {
        if (!Initialized)
            return;
        // Every video counts as watched to the end at once, while a real network reports
        // completion only after playback.
        Debug.Log($"MoPub: rewarded video '{placement}' watched to the end and closed");
        RewardedShown?.Invoke(Network);
        // Watched to the end (complete), then closed by the player (close), as a real ad does.
        RewardedComplete?.Invoke(Network);
        RewardedClose?.Invoke();
    }

    public void SetAdsSoundsMuted(Boolean mute)
    {
    }

    public void SetAdsEnable(Boolean enable)
    {
        Debug.Log($"MoPub: ads enabled {enable}");
    }

    public void ShowBanner(String adkey)
    {
        BannerVisible[adkey] = true;
        Debug.Log($"MoPub: banner '{adkey}' shown");
    }

    public void HideBanner(String placement)
    {
        BannerVisible[placement] = false;
        Debug.Log($"MoPub: banner '{placement}' hidden");
    }
}
}
