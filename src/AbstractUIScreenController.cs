using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the screens (every AbstractScreen below this object, active or not) and the game-flow hooks
/// the concrete controller fills in. Initialises itself in Start, when every object of the scene is awake.
/// </summary>
public abstract class AbstractUIScreenController : MonoBehaviour
{
    protected List<AbstractScreen> screens;

    private void Start()
    {
        Init();
        // Receives the game's messages (e.g. OnMessage_UpdateBestScore of the concrete controller).
        if (GameSettings.Game != null)
            GameSettings.Game.Register(this);
    }

    private void OnDestroy()
    {
        if (GameSettings.Game != null)
            GameSettings.Game.Unregister(this);
    }

    public virtual void Init()
    {
        CollectScreens();
    }

    protected void CollectScreens()
    {
        screens = new List<AbstractScreen>();
        CollectScreens(transform);
    }

    protected void CollectScreens(Transform parent)
    {
        foreach (Transform child in parent)
        {
            var screen = child.GetComponent<AbstractScreen>();
            if (screen != null)
                screens.Add(screen);
            CollectScreens(child);
        }
    }

    public T GetScreen<T>() where T : AbstractScreen
    {
        if (screens == null)
            CollectScreens();
        foreach (var screen in screens)
            if (screen is T found)
                return found;
        return null;
    }

    public static T Screen<T>() where T : AbstractScreen
    {
        return GameSettings.UI.GetScreen<T>();
    }

    public void Show<T>() where T : AbstractScreen
    {
        GetScreen<T>().Show();
    }

    public void Hide<T>() where T : AbstractScreen
    {
        GetScreen<T>().Hide();
    }

    public virtual void StartGame()
    {
    }

    public abstract void RestartGame();
    public abstract void ContinueGame();
    public abstract void ShowLevelComplete();
    public abstract void HideLevelComplete();
    public abstract void ShowLevelFail();
    public abstract void StartChallenge();
    public abstract void OpenChallenges();
    public abstract void CloseChallengesToMain();
    public abstract void ShowChallengeScreen();
    public abstract void ChallengeFail();
    public abstract void ChallengeComplete();
}
