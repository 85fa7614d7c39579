using UnityEngine;

/// <summary>
/// Haptic feedback.
/// </summary>
public static class Vibrate
{
    public static void Play(VibrateType type)
    {
        Handheld.Vibrate();
    }
}
