/*
 * Gates ad display on a stored no-ads flag and on per-placement settings in data, then forwards
 * each call to an AdsManager that is built lazily around the MoPub provider. Start subscribes to
 * setNoAdsState, creates the manager, initializes the module, enables or disables ads from NoADS
 * and then applies the configured banner. Each public ad method applies the same rule: a placement
 * is served when no-ads is off, or when that placement is marked activeWhenNoAds. Setting NoADS
 * stores the flag and raises setNoAdsState, which hides the banner once no-ads turns on.
 */
using System;
using UnityEngine;

namespace CustomService
{
public class AdsController : Singletone<AdsController>
{
    public EBData data;

    public MoPubAdsProvider moPubAds;
    public IosAdsProvider iosAds;
    public MockAdsProvider mockAds;

    [Space]
    protected AdsManager _adsManager;

    /// <summary>
    /// Creates the manager on first read, so code that runs before Start still gets an instance;
    /// AdsManager throws ArgumentNullException if moPubAds is unassigned.
    /// </summary>
    public AdsManager ADS
    {
        get
        {
            InitAdsManager();

            return _adsManager;
        }
    }

    public static event Action<Boolean> setNoAdsState;

    public static Boolean NoADS
    {
        get
        {
            return PlayerPrefsUtility.GetBool("no_ads_state", false);
        }
        set
        {
            PlayerPrefsUtility.SetBool("no_ads_state", value);
            if (setNoAdsState != null)
                setNoAdsState(value);
        }
    }

    void Awake()
    {

    }

    void Start()
    {
        setNoAdsState += SetNoADS;

        InitAdsManager();
        EnableAdsModule();
        DisableAudioListenerOnAds();

        SetActiveBanner(data.enableBanner, data.banner);
    }

    protected void SetNoADS(bool val)
    {
        // Only a change to true does anything, and that hides the banner; turning no-ads off
        // leaves the banner as it is until SetActiveBanner is called again.
        if (val)
            SetActiveBanner(!val, data.banner);

    }

    protected void InitAdsManager()
    {
        if (_adsManager == null)
            _adsManager = new AdsManager(moPubAds);
    }

    protected void DisableAudioListenerOnAds()
    {
    }

    protected void EnableAdsModule()
    {
        if (data.enableAds)
        {
            ADS.InitModule();

            if (!NoADS)
            {
                ADS.SetAdsEnable(true);

                if (data.showPromoOnStart)
                    ShowCrosspromo();
            }
            else
            {
                ADS.SetAdsEnable(false);
            }
        }
    }

    public void SetActiveBanner(Boolean enabled, AdsPlacement placement)
    {
        if (ADS == null) return;

        // When banners are disabled in data, the banner is hidden whatever enabled says.
        if (!data.enableBanner)
        {
            ADS.HideBanner(placement.Key);
            return;
        }

        if (enabled)
        {
            // Reduces to !NoADS || activeWhenNoAds; for example, NoADS true with activeWhenNoAds
            // false hides the banner.
            if (!NoADS || (NoADS && placement.activeWhenNoAds))
                ADS.ShowBanner(placement.Key);
            else
                ADS.HideBanner(placement.Key);
        }
        else
        {
            ADS.HideBanner(placement.Key);
        }
    }

    public Boolean ShowInterstitial(AdsPlacement placement)
    {
        if (ADS == null)
            return false;

        if ((!NoADS || (NoADS && placement.activeWhenNoAds)) && ADS.ShowInterstitial(placement.Key))
            return true;

        return false;
    }

    public void CacheRewarded(AdsPlacement placement)
    {
        if (ADS == null)
            return;

        if (!NoADS || (NoADS && placement.activeWhenNoAds))
            ADS.CacheRewarded(placement.Key);
    }

    public Boolean InterstitialIsReady(AdsPlacement placement)
    {
        if (ADS == null)
            return false;

        if ((!NoADS || (NoADS && placement.activeWhenNoAds)) && ADS.IsInterstitialReady(placement.Key))
            return true;

        return false;
    }

    public void ShowRewarded(AdsPlacement placement, Action<Boolean> action, Action fail)
    {
        if (ADS == null)
            return;

        if (!NoADS || (NoADS && placement.activeWhenNoAds))
        {
            // Callbacks are attached before the show call because AdsManager clears both of them
            // when there is no internet, and again after one completion or close; a completion
            // calls action(true) and drops fail.
            ADS.AddRewardedCloseCallback(fail);
            ADS.AddRewardedCompleteCallback(action);
            ADS.ShowRewardedVideo(placement.Key);
        }
    }

    public Boolean RewardedIsReady(AdsPlacement placement)
    {
        if (ADS == null)
            return false;

        if ((!NoADS || (NoADS && placement.activeWhenNoAds)) && ADS.IsRewardedReady(placement.Key))
            return true;

        return false;
    }

    /// <summary>
    /// Only adds to CrosspromoAttemptsCount when CanShowPromo allows it; the result is false either
    /// way.
    /// </summary>
    public Boolean ShowCrosspromo()
    {
        if (CanShowPromo)
        {
            CrosspromoAttemptsCount++;
        }

        return false;
    }

    protected Boolean CanShowPromo
    {
        get
        {
            if (!NoADS || (data.showPromoWithNOADS && NoADS) || data.showPromoAlways)
                return true;

            return false;
        }
    }

    protected int CrosspromoAttemptsCount
    {
        get { return PlayerPrefsUtility.GetEncryptedInt("CrosspromoAttemptsCount", 0); }
        set { PlayerPrefsUtility.SetEncryptedInt("CrosspromoAttemptsCount", value); }
    }


}

}
