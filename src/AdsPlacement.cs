using System;

/// <summary>
/// An ad placement: the key the ad network knows it by, and whether it still shows after the No-Ads purchase.
/// </summary>
[Serializable]
public class AdsPlacement
{
    public string Key = "";
    public bool activeWhenNoAds;
}
