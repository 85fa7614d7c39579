/*
 * Lists the challenges of the data pack and shows the selected one's description. Buttons are
 * built once, on the first Show, and every Show refreshes their completion flags. Clicking a
 * button fills in the header and text and opens the description panel through an animator bool.
 * PlayChallenge then stores the chosen challenge, switches to Level mode and opens the challenge
 * screen.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ChallengeListScreen : AnimatedScreen
{
    [Space]
    protected List<ChallengeButton> challenges = new List<ChallengeButton>();
    public ChallengeButton prefabChallenge;
    public Transform challengesParent;
    
    [Space]
    public LocalizedFrase challengeTranslate;
    public Text challengeHeader;
    public Text challengeDescription;
    public GameObject description;

    protected Challenge selectedChallenge;

    /// <summary>
    /// Name of the animator's second parameter, read in InitAnimatorParameters.
    /// </summary>
    protected string showDescriptionParameter;

    /// <summary>
    /// Stops repeated Show calls from creating the buttons again.
    /// </summary>
    protected bool isInitialized;

    protected Color clr;

    /// <summary>
    /// Remembered so the panel reopens in the same open or closed state on the next Show.
    /// </summary>
    protected bool descriptionShowed;

    protected ChallengePack Pack
    {
        get { return GameSettings.Data.challenges.pack; }
    }

    public override void Show()
    {
        gameObject.SetActive(true);
        InitDescriptionPanel();
        InitChallenges();
    }
    public override void Hide()
    {
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Only the light colour is stored and applied to the existing buttons.
    /// </summary>
    public void SetColor(Color light, Color Dark)
    {
        clr = light;
        foreach (var item in challenges)
        {
            item.SetColor(clr);
        }
    }
    public void CloseScreen()
    {
        GameSettings.Game.Mode.Set(GameMode.Infinity);
        GameSettings.UI.CloseChallengesToMain();
    }

    protected void InitChallenges()
    {
        if (!isInitialized)
        {
            isInitialized = true;
            for (int i = 0; i < Pack.levels.Count; i++)
            {
                // Each button gets its position in Pack.levels as its index.
                ChallengeButton currentChallenge = Instantiate(prefabChallenge, challengesParent);
                currentChallenge.Init(this, i);
                challenges.Add(currentChallenge);
            }
        }
        // Runs on every Show, so challenges completed since the last visit are marked.
        CheckChallengesCompleteStatus();
    }
    protected void CheckChallengesCompleteStatus()
    {
        // Each button's Complete flag is set from the level pack info at index 0.
        var info = CompleteChallengesController.GetLevelPackInfo(0);
        foreach (var item in challenges)
        {
            if (info.IsComplete(item.Index))
            {
                item.Complete = true;
            }
            else
            {
                item.Complete = false;
            }
        }
    }

    protected void InitDescriptionPanel()
    {
        Animator.SetBool(showDescriptionParameter, descriptionShowed);
    }
    public void ShowDescription()
    {
        Animator.SetBool(showDescriptionParameter, true);
        descriptionShowed = true;
        description.SetActive(true);
    }
    public void HideDescription()
    {
        Animator.SetBool(showDescriptionParameter, false);
        descriptionShowed = false;
        description.SetActive(false);
    }

    public void ClickChallenge(int number)
    {
        InitDescription(number);
        ShowDescription();
    }
    public void PlayChallenge()
    {
        // Does nothing until a challenge has been picked through ClickChallenge.
        if (selectedChallenge != null)
        {
            GameSettings.Game.CurrentCircleChallenge.Set(selectedChallenge);
            GameSettings.Game.Mode.Set(GameMode.Level);
            GameSettings.UI.ShowChallengeScreen();
        }
    }
    protected void InitDescription(int index)
    {
        // An index past the end of the list keeps the previous selection and texts.
        if (index < Pack.levels.Count)
        {
            selectedChallenge = Pack.levels[index];
            // Numbering is 1-based, e.g. index 2 gives the localized word followed by "3".
            challengeHeader.text = string.Format("{0} {1}", challengeTranslate.Value, index + 1);
            challengeDescription.text = selectedChallenge.description.Value;
        }
    }

    protected override void InitAnimatorParameters()
    {
        base.InitAnimatorParameters();

        // With fewer than two animator parameters, showDescriptionParameter stays unset.
        if (Animator.parameterCount > 1)
        {
            showDescriptionParameter = Animator.GetParameter(1).name;
        }
    }
}
