using UnityEngine;

namespace CustomService
{
/// <summary>
/// The mock ad provider slot of AdsController; AdsController uses the MoPub provider.
/// </summary>
public class MockAdsProvider : MonoBehaviour
{
}
}
