/*
 * Opens the platform store page for this app and stores a PlayerPrefs flag marking the game as
 * rated. The star count passed to Rate(int) is not used, and each call takes the same path.
 */
using UnityEngine;
using UnityEngine.UI;
using CustomService;

public class RateControl : MonoBehaviour
{
    public EBData data;
    public static bool NeedShow;

    public void Rate()
    {
        IsRated = true;
        Application.OpenURL("market://details?id=" + Application.identifier);
    }


    public void Rate(int stars)
    {
        Rate();


    }

    public static bool IsRated
    {
        get
        {

            return PlayerPrefsUtility.GetBool("GameIsRated", false);
        }
        set
        {
            PlayerPrefsUtility.SetBool("GameIsRated", value);
        }
    }




}
