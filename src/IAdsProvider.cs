/*
 * Defines the contract for an ad network. Callers pass placement keys to readiness checks and show
 * calls, and learn outcomes through the events, so they subscribe before showing. In the MoPub
 * provider the string event argument is the network's name.
 */
using System;

namespace CustomService
{
/// <summary>
/// An ad network: banners, interstitials and rewarded videos by placement key, and the events they raise.
/// </summary>
public interface IAdsProvider
{
    event Action<String> BannerClick;

    event Action InterstitialShow;
    event Action<String> InterstitialShown;
    event Action<String> InterstitialClick;
    event Action InterstitialClosed;

    event Action<String> RewardedShown;
    event Action<String> RewardedComplete;
    event Action<String> RewardedClick;
    event Action RewardedClose;

    void InitModule();
    Boolean IsBannerHidden(String placement);
    Boolean IsInterstitialReady(String placement);
    void CacheRewarded(String placement);
    Boolean IsRewardedReady(String placement);
    /// <summary>
    /// Returns whether the ad was shown; the MoPub provider returns false only before InitModule.
    /// </summary>
    Boolean ShowInterstitial(String adKey);
    void ShowRewardedVideo(String placement);
    void SetAdsSoundsMuted(Boolean mute);
    void SetAdsEnable(Boolean enable);
    void ShowBanner(String adkey);
    void HideBanner(String placement);
}
}
