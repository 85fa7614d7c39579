using UnityEngine;

/// <summary>
/// Global access point of scene 1: the settings data, the game and player event handlers, the UI and the ads data.
/// The instance is found on first use, so it does not matter whose Awake runs first.
/// </summary>
public class GameSettings : MonoBehaviour {
    public GameSettingsData data = new GameSettingsData();
    public GameEventHandler game;
    public PlayerEventHandler player;
    public UIScreenController ui;
    public EBData ebData;

    private static GameSettings instance;

    // Instance is null or a live object (re-found when the cached one was destroyed), so ?. is safe here.
    private static GameSettings Instance {
        get {
            if (instance == null)
                instance = FindObjectOfType<GameSettings>();
            return instance;
        }
    }

    public static GameSettingsData Data => Instance?.data;
    public static GameEventHandler Game => Instance?.game;
    public static PlayerEventHandler Player => Instance?.player;
    public static UIScreenController UI => Instance?.ui;
    public static EBData EBData => Instance?.ebData;
}
