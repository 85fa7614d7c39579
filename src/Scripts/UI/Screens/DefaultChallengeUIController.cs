using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Progress of a percent challenge: the share of completed circles.
/// </summary>
public class DefaultChallengeUIController : MonoBehaviour
{
    public Text label;

    public void UpdatePercents(int percents)
    {
        label.text = string.Format("{0}%", percents);
    }
}
