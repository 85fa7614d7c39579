using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One challenge of the challenge list: shows its number, a mark when complete, and opens its description on click.
/// </summary>
public class ChallengeButton : MonoBehaviour
{
    public Button button;
    public Text label;
    public Image background;
    public GameObject completeMark;

    public int Index { get; protected set; }

    public bool Complete
    {
        get { return completeMark.activeSelf; }
        set { completeMark.SetActive(value); }
    }

    public void Init(ChallengeListScreen screen, int index)
    {
        Index = index;
        name = "Challenge" + (index + 1);
        label.text = (index + 1).ToString();
        button.onClick.AddListener(() => screen.ClickChallenge(Index));
    }

    public void SetColor(Color c)
    {
        background.color = c;
    }
}
