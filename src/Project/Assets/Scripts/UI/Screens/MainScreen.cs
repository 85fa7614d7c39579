/*
 * Main menu screen. A touch anywhere starts the game while the component is enabled. It shows the
 * best score and opens or closes a settings panel through an animator bool. The name of that bool
 * is read from the animator's second parameter in InitAnimatorParameters, and Hide always closes
 * the panel.
 */
using CustomService;

using UnityEngine;
using UnityEngine.UI;

public class MainScreen : AnimatedScreen
{

    public Text bestScore;
    public LocalizedFrase bestScoreLocalize;
    public LevelProgressUIController progress;
    protected string showSettingsParameter;




    private void OnEnable()
    {
        // Subscribes while enabled and unsubscribes on disable, so a disabled menu does not keep
        // receiving touch-down callbacks.
        Singletone<InputController>.Instance.SubscribeOnTouchDown(StartPlay);
    }



    private void OnDisable()
    {
        Singletone<InputController>.Instance.UnsubscribeOnTouchDown(StartPlay);
    }


    protected override void UIStart()
    {
        base.UIStart();

        UpdateBestScore();
    }


    public override void Show()
    {
        GameSettings.UI.SetCoinsColor(UiElementStyle.Light);
        base.Show();
        // Reassigning the property re-applies the current settings bool to the animator after the
        // base Show.
        Settings = Settings;
        progress.Reset();
        // Missions are checked 0.2 seconds after showing, and only if a MissionManager instance
        // exists.
        CoroutineExtention.WaitAndStart(this, 0.2f, () =>
                 {
                     if (Singletone<MissionManager>.Instance != null) Singletone<MissionManager>.Instance.CheckMissionsState();





                 });



    }


    public override void Hide()
    {
        base.Hide();
        Settings = false;
    }

    public void UpdateBestScore()
    {
        bestScore.text = string.Format("{0}: {1}", bestScoreLocalize.Value, GameSettings.Game.BestScore.Get());
    }

    public bool Settings
    {
        get
        {
            return Animator.GetBool(showSettingsParameter);
        }
        set
        {
            Animator.SetBool(showSettingsParameter, value);
        }
    }



    public void StartPlay()
    {
        if (enabled) GameSettings.UI.StartGame();

    }
    public void Challenges()
    {
        GameSettings.UI.OpenChallenges();
    }



    protected override void InitAnimatorParameters()
    {
        base.InitAnimatorParameters();
        // Depends on parameter order: index 1 must be the settings bool.
        showSettingsParameter = Animator.GetParameter(1).name;
    }
}
