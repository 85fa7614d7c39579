using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The tests share static state (GameSettings, singletons, PlayerPrefs, Time): one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of every test: fresh scenes and empty prefs, started the way the host starts the game,
/// and the player's part (touch, drag, buttons, waiting).
/// </summary>
public abstract class GameTest : IDisposable
{
    /// <summary>
    /// Every touch starts at the screen centre.
    /// </summary>
    static readonly Vector3 Center = UIUtils.ScreenCenter;
    /// <summary>
    /// A new folder for each test, so saves never carry over from another test.
    /// </summary>
    protected readonly string DataPath = Path.Combine(Path.GetTempPath(), "glasstube-tests-" + Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        Engine.Reset();
        Application.persistentDataPath = DataPath;
        PlayerPrefs.DeleteAll();
        // A fixed seed keeps level generation the same from run to run.
        UnityEngine.Random.InitState(1);
    }

    /// <summary>Loads scene 0 as the host does; settings.json overrides the data first when given.</summary>
    protected void Start(string settingsJson = null)
    {
        // The folder must exist before settings.json is written into it.
        Directory.CreateDirectory(DataPath);
        if (settingsJson != null)
            File.WriteAllText(Path.Combine(DataPath, "settings.json"), settingsJson);
        // Registered before the scene loads, as the host does.
        GameStart.Register();
        SceneManager.LoadScene(0);
        Engine.Run(2f);
    }

    /// <summary>Quits and starts again on the same saved data, as a new run of the program would.</summary>
    protected void Restart()
    {
        Engine.Quit();
        Engine.Reset();
        // No settings are passed, but a settings.json from the first Start stays in DataPath and
        // still applies.
        Start();
    }

    protected static GameEventHandler Game => GameSettings.Game;
    protected static PlayerEventHandler Player => GameSettings.Player;
    protected static UIScreenController UI => GameSettings.UI;

    /// <summary>The last clip the named sound's source played (null when it has not played).</summary>
    protected static AudioClip Played(string sound)
    {
        // Throws if no sound has that name.
        return SoundManager.Instance.sounds.First(s => s.nameSound == sound).GetComponent<AudioSource>().LastClip;
    }

    protected static bool Shown<T>() where T : AbstractScreen
    {
        return UnityEngine.Object.FindObjectsOfType<T>().Any(s => s.gameObject.activeInHierarchy);
    }

    protected static void Click(string name, float wait = 1f)
    {
        Button button = UnityEngine.Object.FindObjectsOfType<Button>().First(b => b.gameObject.name == name && b.gameObject.activeInHierarchy);
        button.onClick.Invoke();
        Engine.Run(wait);
    }

    protected static void Down()
    {
        Input.Press(Center);
        // One step so that a frame sees the press.
        Engine.Step();
    }

    protected static void Up()
    {
        Input.Release();
        Engine.Step();
    }

    protected static void Drag(float dx)
    {
        // Ten frames of equal steps; Drag(225) moves 22.5 px a frame. Offsets are from the centre,
        // not from the last pointer position.
        for (int i = 1; i <= 10; i++) {
            Input.Move(Center + new Vector3(dx * i / 10f, 0, 0));
            Engine.Step();
        }
    }

    /// <summary>Steps frames until the condition holds or the game time runs out; returns the condition.</summary>
    protected static bool RunUntil(Func<bool> condition, float seconds)
    {
        // Unscaled time, so slow motion does not stretch the wait.
        float end = Time.unscaledTime + seconds;
        while (!condition() && Time.unscaledTime < end)
            Engine.Step();
        // Checked again so that a condition met on the last step still counts.
        return condition();
    }

    public void Dispose()
    {
        Engine.Reset();
        // IOException also covers a folder that was never made (no Start), so a test without one
        // does not fail here.
        try { Directory.Delete(DataPath, true); } catch (IOException) { }
    }
}
