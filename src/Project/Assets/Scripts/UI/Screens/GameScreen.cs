/*
 * In-game HUD that shows the score, plays a new-best animation and runs a countdown before play
 * resumes after a continue. It registers with GameSettings.Game while enabled and unregisters when
 * disabled. The OnMessage_ methods update the score and trigger the new-best animation.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class GameScreen : AnimatedScreen
{
    public Text scoreLabel;
    public AnimationClip newBest;

    [Space]
    public Image continuePanel;
    public Text continueTimerLabel;
    public int continueSeconds;

    public GameObject progressPanel;
    public CanvasGroup newBestPanel;

    void OnEnable()
    {

        GameSettings.Game.Register(this);
    }

    void OnDisable()
    {
        // Game is null-checked because it may already be gone when the object is disabled.
        if (GameSettings.Game != null)
        {

            GameSettings.Game.Unregister(this);
        }
    }

    protected override void UIStart()
    {
        base.UIStart();
        continuePanel.gameObject.SetActive(false);
        UpdateScore(GameSettings.Game.Score.Get());
    }

    public override void Show()
    {
        newBestPanel.alpha = 0;
        GameSettings.UI.SetCoinsColor(UiElementStyle.Light);

        // The mode defaults to Level when none is set, so the progress panel is hidden only in
        // Infinity mode.
        GameMode gameMode = GameMode.Level;


        if (GameSettings.Game.Mode != null)
        {
            gameMode = GameSettings.Game.Mode.Get();


        }


        if (gameMode == GameMode.Infinity)
        {
            progressPanel.SetActive(false);
        }
        else
        {
            progressPanel.SetActive(true);
        }


        base.Show();
    }
    protected void OnMessage_UpdateBestScore(int val)
    {
        // No new-best animation on level 0 while attempts there are at most 1.
        if (GameSettings.Game.CurrentLevelNumber.Get() == 0 && GameSettings.Game.AttemptsOnLevel.Get() <= 1) return;

        // BestScoreShowed keeps the animation to at most one play while the flag stays true.
        if (!GameSettings.Game.BestScoreShowed.Get())
        {
            NewBestPlay();
        }

    }
    protected void NewBestPlay()
    {
        GameSettings.Game.BeatBestScore.Set(GameSettings.Game.BeatBestScore.Get() + 1);

        GameSettings.Game.BestScoreShowed.Set(true);
        Animator.Play(newBest.name);
    }

    public void ContinueGame()
    {
        StartCoroutine(ContinueGameTimer());
    }
    protected void OnMessage_UpdateScore(int score)
    {
        UpdateScore(score);
    }
    protected void UpdateScore(int score)
    {
        // The label is written at the end of the frame, not immediately.
        CoroutineExtention.WaitEndOfFrameAndStart(this, () => scoreLabel.text = score.ToString());
    }
    IEnumerator ContinueGameTimer()
    {
        continuePanel.gameObject.SetActive(true);
        // Counts down from continueSeconds one second at a time. A value of 3 shows 3, 2, 1, then
        // the game state is set back to Started.
        for (int i = continueSeconds; i > 0; i--)
        {
            continueTimerLabel.text = string.Format("{0}", i);
            yield return new WaitForSeconds(1f);
        }
        continuePanel.gameObject.SetActive(false);
        continueTimerLabel.text = string.Empty;
        GameSettings.Game.State.Set(GameState.Started);
    }

}
