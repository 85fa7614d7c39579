/*
 * Drives the in-game challenge overlay. Show picks the percent or the timer panel from the current
 * challenge's type, and the first touch starts the challenge in Level mode. Seconds and
 * circle-complete messages from the registered game keep the active panel updated, and
 * ChallengeComplete swaps both panels for the completion screen.
 */
using UnityEngine;

public class ChallengeGameScreen : AnimatedScreen
{
    public InputController input;
    [Space]
    public GameObject tutorial;
    public TimerController timeChallenge;
    public DefaultChallengeUIController defaultChallenge;
    public GameObject completeScreen;

    private void OnEnable()
    {
        // Paired with the unsubscribe in OnDisable, so touches only reach StartPlay while the
        // screen is active.
        input.SubscribeOnTouchDown(StartPlay);
        GameSettings.Game.Register(this);
    }
    private void OnDisable()
    {
        input.UnsubscribeOnTouchDown(StartPlay);
        if (GameSettings.Game != null)
        {
            GameSettings.Game.Unregister(this);
        }
    }
    public override void Show()
    {
        base.Show();

        ShowChallenge();
    }
    protected void StartPlay()
    {
        // Touches start a challenge only in Level mode and while this component is enabled.
        if (GameSettings.Game.Mode.Get() == GameMode.Level && enabled)
        {
            GameSettings.UI.StartChallenge();
        }
    }
    protected void ShowChallenge()
    {
        completeScreen.SetActive(false);
        tutorial.SetActive(true);

        Challenge challenge = GameSettings.Game.CurrentCircleChallenge.Get();
        switch (GameSettings.Game.CurrentCircleChallenge.Get().type)
        {
            // Percent challenges start at 0% and show the progress panel instead of the timer.
            case LevelType.Percent:
                defaultChallenge.UpdatePercents(0);
                timeChallenge.gameObject.SetActive(false);
                defaultChallenge.gameObject.SetActive(true);
                break;
            // Any type other than Percent is treated as a timed challenge.
            default:
            case LevelType.Time:
                int time = challenge.timeLength;
                SetTime(time);
                timeChallenge.gameObject.SetActive(true);
                defaultChallenge.gameObject.SetActive(false);
                break;
        }
    }
    public void ChallengeComplete()
    {
        // Closes the description panel left open on the challenge list.
        AbstractUIScreenController.Screen<ChallengeListScreen>().HideDescription();
        timeChallenge.gameObject.SetActive(false);
        defaultChallenge.gameObject.SetActive(false);
        completeScreen.SetActive(true);
    }
    public void StartChallenge()
    {
        tutorial.SetActive(false);
    }

    protected void OnMessage_ChallengeSecondsUpdate(int i)
    {
        SetTime(i);
    }
    protected void SetTime(int sec)
    {
        timeChallenge.SetTime(sec);
    }
    /// <summary>
    /// Progress is completed circles over the challenge's circle count, in floats to avoid integer
    /// division, e.g. 3 of 12 gives 0.25, shown as 25.
    /// </summary>
    protected void OnMessage_CircleCompleteMessage()
    {
        float complete = GameSettings.Game.CountCompletedCircles.Get();
        float count = GameSettings.Game.CurrentCircleChallenge.Get().CirclesCount;
        float persents = (complete / count);
        defaultChallenge.UpdatePercents((int)(persents * 100));
    }
}
