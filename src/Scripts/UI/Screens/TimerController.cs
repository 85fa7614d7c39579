using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Countdown of a timed challenge, shown as minutes:seconds.
/// </summary>
public class TimerController : MonoBehaviour
{
    public Text label;

    public void SetTime(int seconds)
    {
        label.text = string.Format("{0}:{1:00}", seconds / 60, seconds % 60);
    }
}
