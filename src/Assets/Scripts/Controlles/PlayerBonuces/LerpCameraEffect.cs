using UnityEngine;

/// <summary>
/// Camera effect of the boost; the boost ends its particles when the effect starts to stop.
/// </summary>
public class LerpCameraEffect : MonoBehaviour
{
    [Header("Seconds the effect takes to stop")]
    public float durationStop = 0.5f;
}
