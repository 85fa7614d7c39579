/*
 * Pauses and resumes the game. It sets Time.timeScale to 0 or 1, switches which of two button sets
 * is visible, and raises pauseAction or unpauseAction; Start attaches the music and sound
 * managers' pause methods to these. Awake wires pauseButtons to Pause and unpauseButtons to
 * Unpause. The game also pauses itself when the app is suspended or quit while the game screen is
 * shown and the player is alive.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseController : MonoBehaviour
{
    public Button[] pauseButtons;
    public Button[] unpauseButtons;

    private bool _isPause;

    public event System.Action pauseAction;
    public event System.Action unpauseAction;

    protected bool IsPaused
    {
        get { return _isPause; }

        set
        {
            _isPause = value;

            // Buttons are switched before the callbacks run, on every assignment, even when the
            // value is unchanged.
            SetButtonsState(_isPause);

            if (_isPause)
            {
                // Scaled time stops, so deltaTime-driven movement and physics halt until Unpause.
                Time.timeScale = 0f;
                pauseAction?.Invoke();
            }
            else
            {
                Time.timeScale = 1;
                unpauseAction?.Invoke();
            }
        }
    }

    private void Awake()
    {
        InitCallbacks();
        // Shows only the pause buttons at launch, since _isPause starts false.
        SetButtonsState(IsPaused);
    }

    private void Start()
    {
        pauseAction += MusicManager.Instance.Pause;
        pauseAction += SoundManager.Instance.Pause;

        unpauseAction += MusicManager.Instance.UnPause;
        unpauseAction += SoundManager.Instance.UnPause;
    }

    private void OnApplicationPause(bool pause)
    {
        // Only the suspend side is handled; on resume the game stays paused until the player
        // unpauses.
        if (GameSettings.Game != null  && pause && GameSettings.Game.CurrentScreen.Get() == "game")
        {
            if (GameSettings.Player.State.Get() == PlayerState.Alive)
            {
                IsPaused = true;
            }
        }
    }

    private void OnApplicationQuit()
    {
        if (GameSettings.Game != null && GameSettings.Game.CurrentScreen.Get() == "game")
        {
            if (GameSettings.Player.State.Get() == PlayerState.Alive)
            {
                IsPaused = true;
            }
        }
    }

    protected void InitCallbacks()
    {
        // add new functions for button

        foreach (Button b in pauseButtons)
        {
            b.onClick.AddListener(Pause);
        }

        foreach (Button b in unpauseButtons)
        {
            b.onClick.AddListener(Unpause);
        }
    }

    public void Pause()
    {
        IsPaused = true;
    }

    public void Unpause()
    {
        IsPaused = false;
    }

    protected void SetButtonsState(bool state)
    {
        // set button active state here

        foreach (Button b in pauseButtons)
        {
            // Pause buttons show while running and unpause buttons while paused, so only one set
            // is visible at a time.
            b.gameObject.SetActive(!state);
        }

        foreach (Button b in unpauseButtons)
        {
            b.gameObject.SetActive(state);
        }


    }
}
