/*
 * Drives the game through its UI and checks settings, pause, rate-us, language, session and
 * analytics behaviour. Each test starts the game, clicks buttons by GameObject name, and asserts
 * on the manager singletons, their AudioSources, button sprites and logged lines. Persistence is
 * checked by asserting the same state again after Restart. Tests that read logs set the static
 * Debug.Logged hook and clear it in a finally block, so the lambda never outlives its test even
 * when a click throws.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using Xunit;

// Sound, music, pause, rate us, language, sessions and analytics.
public class ServicesTests : GameTest
{
    /// <summary>
    /// Both sources are looked up again on each access, so they follow whatever the manager
    /// singletons hold at that moment, including after Restart.
    /// </summary>
    static AudioSource MusicSource => MusicManager.Instance.GetComponent<AudioSource>();
    static AudioSource[] SoundSources => SoundManager.Instance.sounds.Select(s => s.GetComponent<AudioSource>()).ToArray();
    /// <summary>
    /// First throws when no Button has that GameObject name, so a renamed button fails the test
    /// with an exception rather than a null.
    /// </summary>
    static Image Image(string button) => Object.FindObjectsOfType<Button>().First(b => b.gameObject.name == button).image;
    static string Icon(string button) => Image(button).sprite.name;

    [Fact]
    public void SoundAndMusicButtonsMuteSwapIconsAndAreRememberedAfterARestart()
    {
        Start();
        Click("Settings");
        Assert.True(UI.GetScreen<MainScreen>().Settings);
        // Each click turns its channel off, because both start on in a fresh game. The flag, every
        // AudioSource's mute and the button sprite are then checked together.
        Click("Sound");
        Click("Music");
        Assert.False(SoundManager.Sounds);
        Assert.False(MusicManager.Music);
        Assert.All(SoundSources, s => Assert.True(s.mute));
        Assert.True(MusicSource.mute);
        Assert.Equal("SoundOff", Icon("Sound"));
        Assert.Equal("MusicOff", Icon("Music"));

        // Checking again after Restart shows that the muted state and the icons come from stored
        // settings and not from memory.
        Restart();
        Assert.All(SoundSources, s => Assert.True(s.mute));
        Assert.True(MusicSource.mute);
        Assert.Equal("SoundOff", Icon("Sound"));
        Assert.Equal("MusicOff", Icon("Music"));
        // The palette leaves the music icon's off colour.
        Assert.Equal(Color.gray, Image("Music").color);
        // The game screen's button switches sounds and music together.
        Click("SoundAll");
        // Both flags were false before this single click, so the SoundAll button turned sounds and
        // music on together.
        Assert.True(SoundManager.Sounds && MusicManager.Music);
        Assert.False(MusicSource.mute || SoundSources.Any(s => s.mute));
        Assert.Equal("SoundOn", Icon("SoundAll"));
    }

    [Fact]
    public void InfoSupportTopShareAndLoginGoThroughTheServices()
    {
        Start();
        Click("Info");
        Assert.True(Shown<InfoScreen>());
        Click("CloseInfo");
        Assert.False(Shown<InfoScreen>());
        Click("Settings");
        string log = "";
        // Each line is appended with a newline so that Contains can match a substring within any
        // of the logged lines.
        Debug.Logged = line => log += line + "\n";
        try {
            Click("Support");
            Click("Top");
        } finally {
            Debug.Logged = null;
        }
        Assert.Contains("EventOptionGameAnalytic,g_support,", log);
        // The best score is 0 because no run has been played in this test before Top is clicked.
        Assert.Contains("Leaderboard: best 0", log);
        Click("Share");
        Assert.Equal(ServiceController.Instance.shareText, ServiceController.Instance.Services.LastShared);
        Click("Login");
        // Signing in hides the login button and signing out shows it again.
        Assert.True(ServiceController.Instance.Services.SignedIn);
        Assert.False(UI.gpgsLoginButton.gameObject.activeSelf);
        Click("Logout");
        Assert.False(ServiceController.Instance.Services.SignedIn);
        Assert.True(UI.gpgsLoginButton.gameObject.activeSelf);
    }

    [Fact]
    public void PauseStopsTimeAndSoundsAndUnpauseResumesTheRunAlsoWhenTheAppIsPaused()
    {
        Start();
        Down();
        Assert.Equal("game", Game.CurrentScreen.Get());
        Click("Pause");
        // Time.time is sampled after the pause. After one second of engine time it must be
        // unchanged, because timeScale is 0.
        float time = Time.time;
        Engine.Run(1f);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(time, Time.time);
        Assert.True(MusicSource.isPaused);
        Assert.All(SoundSources, s => Assert.True(s.isPaused));
        // The touch ends during the pause: the ball stands when the run resumes.
        Up();
        Click("Unpause");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Time.time > time);
        Assert.False(MusicSource.isPaused || SoundSources.Any(s => s.isPaused));
        Assert.False(Player.Move.Active);

        // The system pausing the app mid-run pauses the game; it stays paused when the app comes back.
        Engine.ApplicationPause(true);
        Engine.ApplicationPause(false);
        Engine.Run(0.5f);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(MusicSource.isPaused);
        Assert.Contains(Object.FindObjectsOfType<Button>(), b => b.gameObject.name == "Unpause" && b.gameObject.activeInHierarchy);
    }

    [Fact]
    public void FiveStarsOnTheRateUsLevelOpenTheStorePageAndMarkTheGameRated()
    {
        // The config override puts the rate-us prompt on level 1. Mode switches to level play, so
        // the first level completed brings up the prompt.
        Start("{\"gameplay\": {\"rateUsOnLevel\": 1}}");
        Click("Mode");
        Down();
        // RunUntil polls the condition for at most 20 seconds and reports whether it became true.
        Assert.True(RunUntil(() => Shown<RateUsScreen>(), 20f));
        Assert.False(RateControl.IsRated);
        Click("Star5");
        // The store link is built from Application.identifier, so it matches whatever bundle id
        // the test build uses.
        Assert.Equal("market://details?id=" + Application.identifier, Application.LastOpenedUrl);
        Assert.False(Shown<RateUsScreen>());
        Restart();
        Assert.True(RateControl.IsRated);
    }

    [Fact]
    public void SetlanguageSwitchesTheTextsAndIsRememberedAfterARestart()
    {
        Start();
        // The Text is kept so the test can show that Setlanguage changes an already displayed
        // label immediately.
        Text tapToPlay = Object.FindObjectsOfType<Text>().First(t => t.gameObject.name == "TapToPlay");
        Assert.Equal("Tap to play", tapToPlay.text);
        LanguageController.Setlanguage(SystemLanguage.Russian);
        Assert.Equal("Нажми, чтобы играть", tapToPlay.text);

        Restart();
        // After Restart the label is searched for again rather than reusing tapToPlay.
        Assert.Equal("Нажми, чтобы играть", Object.FindObjectsOfType<Text>().First(t => t.gameObject.name == "TapToPlay").text);
        Click("Info");
        Assert.StartsWith("Проводи пальцем", Object.FindObjectsOfType<Text>().First(t => t.gameObject.name == "InfoText").text);
    }

    [Fact]
    public void FocusLostLongerThanMinTimeForPauseCountsANewSession()
    {
        Start();
        // Shorter than the content's 30 seconds, to keep the test fast.
        float minTime = GameSettings.EBData.minTimeForPause = 2f;
        int session = Game.CurrentSession.Get();
        string started = null;
        Debug.Logged = line => { if (line.Contains("session_start")) started = line; };
        try {
            // A short absence is the same session.
            Engine.ApplicationFocus(false);
            // An absence of minTime / 2 (1 s), plus 0.5 s after focus returns, must leave the
            // session count alone and log no session_start.
            Engine.Run(minTime / 2);
            Engine.ApplicationFocus(true);
            Engine.Run(0.5f);
            Assert.Equal(session, Game.CurrentSession.Get());
            Assert.Null(started);

            Engine.ApplicationFocus(false);
            // An absence of the full minTime (2 s) is enough for a new session.
            Engine.Run(minTime);
            Engine.ApplicationFocus(true);
            Engine.Run(0.5f);
        } finally {
            Debug.Logged = null;
        }
        Assert.Equal(session + 1, Game.CurrentSession.Get());
        // The logged count is the new session number. For example, session 3 becomes 4 and the
        // line ends with {"count":"4"}.
        Assert.EndsWith("session_start,{\"count\":\"" + (session + 1) + "\"}", started);
        // The crosspromo attempt counter, read with a default of 0, must have reached 1.
        Assert.Equal(1, PlayerPrefsUtility.GetEncryptedInt("CrosspromoAttemptsCount", 0));
    }

    [Fact]
    public void TheLevelCompleteEventCarriesTheLevelsValues()
    {
        Start();
        Click("Mode");
        string complete = null;
        float startTime = 0, endTime = 0;
        int coins = 0;
        Debug.Logged = line => {
            // The start time is taken when level_start is logged, so the measured span matches the
            // event's own timing.
            if (line.Contains("level_start"))
                startTime = Time.time;
            if (line.Contains("EventOptionAppMetrica,level_complete")) {
                complete = line;
                endTime = Time.time;
                // Coins collected are the current coins minus the configured starting coins. For
                // example, 35 now with 20 at the start gives 15.
                coins = Game.Coins.Get() - GameSettings.Data.gameplay.defaultCoinsCount;
            }
        };
        try {
            Down();
            Assert.True(RunUntil(() => complete != null, 20f));
        } finally {
            Debug.Logged = null;
        }
        Assert.True(coins > 0 && Game.Score.Get() > 0);
        // Doubled braces produce literal JSON braces. The time is rounded to whole seconds, so a
        // start at 1.2 s and an end at 8.9 s gives "8".
        Assert.EndsWith(string.Format("{{\"level\":\"1\",\"attempts\":\"1\",\"continue_used\":\"0\",\"collected_coins\":\"{0}\",\"score\":\"{1}\",\"time\":\"{2}\"}}",
            coins, Game.Score.Get(), Mathf.RoundToInt(endTime - startTime)), complete);
    }
}
