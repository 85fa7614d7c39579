using UnityEngine;

namespace CustomService
{
/// <summary>
/// The iOS ad provider slot of AdsController; AdsController uses the MoPub provider.
/// </summary>
public class IosAdsProvider : MonoBehaviour
{
}
}
