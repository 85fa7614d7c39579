/*
 * Hides every listed no-ads button once ads are disabled, applying the current state at start and
 * on each later change event.
 */
using UnityEngine;

public class NoAdsButtonController : MonoBehaviour
{
    public GameObject[] noAdsButtons;

    private void Start()
    {
        SetNoAdsState(CustomService.AdsController.NoADS);
        CustomService.AdsController.setNoAdsState += SetNoAdsState;
    }
    public void SetNoAdsState(bool state)
    {
        foreach (GameObject item in noAdsButtons)
            item.SetActive(!state);
    }
}
