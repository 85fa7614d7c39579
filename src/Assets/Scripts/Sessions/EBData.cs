using UnityEngine;

/// <summary>
/// Ads and session settings: which ads run, their placements, and the pause that starts a new session.
/// </summary>
[CreateAssetMenu(fileName = "EBData", menuName = "GlassTube/Create/EBData")]
public class EBData : ScriptableObject
{
    [Header("Ads")]
    public bool enableAds = true;
    public bool enableBanner = true;
    public AdsPlacement banner = new AdsPlacement();
    public AdsPlacement interstitialLevelFail = new AdsPlacement();

    [Header("Cross promo")]
    public bool showPromoOnStart;
    public bool showPromoWithNOADS;
    public bool showPromoAlways;

    [Header("Sessions")]
    // Seconds away from the game after which coming back counts as a new session.
    public float minTimeForPause = 30;
}
