/*
 * Exercises the debug levels screen, turned on by the settings override, and the two immortality
 * switches, all through named buttons and the screen's input, toggle and slider. StartInLevelMode
 * has to come first in each test: it writes the override before the scene loads, switches to level
 * mode and opens the screen. Results are read back from the screen's labels, the generated level
 * text, the shared attempts text and the settings data.
 */
using UnityEngine;
using Xunit;

public class DebugTests : GameTest
{
    /// <summary>
    /// Turns on debug.debugUI and levelParts.debugEnable; every test here starts with this
    /// override.
    /// </summary>
    const string DebugOn = "{\"debug\": {\"debugUI\": true}, \"levelParts\": {\"debugEnable\": true}}";

    /// <summary>
    /// Looked up again on every use, so it always gives the screen the UI controller holds at that
    /// moment.
    /// </summary>
    static DebugLevelsScreen Screen => UI.GetScreen<DebugLevelsScreen>();

    // Debug levels are played in level mode.
    void StartInLevelMode()
    {
        Start(DebugOn);
        Click("Mode");
        Click("DebugLevels");
    }

    [Fact]
    public void ChoosingADebugLevelByNumberRestartsTheGameOnIt()
    {
        StartInLevelMode();
        Assert.True(Shown<DebugLevelsScreen>());
        // The label joins the localised total text with the count of debug levels, 2 here. No
        // level is selected yet.
        Assert.Equal(Screen.totalLevels.Value + ":2", Screen.totalLevelsLabel.text);
        Assert.Equal(Screen.levelNotSelected.Value, Screen.selectedLevelLabel.text);

        // Each entry is rejected. 0 is below the first level, 3 is past the last of the two, and
        // "two" is not a number. In each case the error shows and the screen stays open.
        foreach (string wrong in new[] { "0", "3", "two" }) {
            Screen.input.text = wrong;
            Click("Select");
            Assert.Equal(Screen.errorMessage.Value, Screen.errorLabel.text);
            Assert.True(Shown<DebugLevelsScreen>());
        }

        // A valid number closes the screen and restarts on that level. The generated level text
        // then names the level's first element.
        Screen.input.text = "2";
        Click("Select");
        Assert.False(Shown<DebugLevelsScreen>());
        Assert.True(Shown<MainScreen>());
        Assert.Equal("2", UI.debugLevelNumber.text);
        Assert.StartsWith("Dev : generate element(WaterWall(Clone)", Game.GeneratedLevelInfo.Get());

        // Next level goes round to the first.
        Click("NextDebugLevel");
        Assert.Equal("1", UI.debugLevelNumber.text);
        Assert.StartsWith("Dev : generate element(Wall(Clone)", Game.GeneratedLevelInfo.Get());

        // The screen's own next, then its close: the main screen shows the level generated.
        Click("DebugLevels");
        Click("DebugNext");
        Click("CloseDebug");
        Assert.True(Shown<MainScreen>());
        Assert.Equal("2", UI.debugLevelNumber.text);
        Assert.StartsWith("Dev : generate element(WaterWall(Clone)", Game.GeneratedLevelInfo.Get());
    }

    [Theory]
    [InlineData("Immortality")] // the X button on the main screen
    [InlineData("Immortal")]    // the toggle on the debug levels screen
    public void ImmortalityLetsThePlayerThroughTheWallThatKilledHim(string control)
    {
        StartInLevelMode();
        // Setting the slider to half gives a speed of 25. The value is shown on the screen and
        // written into the player settings, which the later run uses.
        Screen.scrollSpeed.value = 0.5f;
        Assert.Equal("25", Screen.playerSpeed.text);
        Assert.Equal(25f, GameSettings.Data.player.speed);
        Screen.input.text = "1";
        Click("Select");

        Down();
        // Without a turn, the run dies on level 1's wall within 3 seconds.
        Assert.True(RunUntil(() => Player.State.Get() == PlayerState.Dead, 3));
        Up();
        Assert.True(RunUntil(() => Shown<GameFailScreen>(), 1));
        // The wait lets the fail screen's Restart button become active before the click, which
        // then runs two seconds.
        Engine.Run(2.5f);
        Click("Restart", 2f);
        // AttemptsInfo shares a text holding the death count, the element of the last death and
        // the level's generated info; the test reads what was shared.
        Click("AttemptsInfo");
        Assert.StartsWith("I am dead on level 1 1 times.\nLast death on Wall(Clone) element.\nFull level info:\nDev : generate element(Wall(Clone)",
            ServiceController.Instance.Services.LastShared);

        // Both controls must set the same debug.immortality flag. The X button also shows X as its
        // label.
        if (control == "Immortal") {
            Click("DebugLevels");
            Screen.toggle.isOn = true;
            Click("CloseDebug");
        } else {
            Click(control);
            Assert.Equal("X", UI.debugImmortalityButton.GetComponentInChildren<UnityEngine.UI.Text>().text);
        }
        Assert.True(GameSettings.Data.debug.immortality);
        // The same level that killed the player now completes within 5 seconds, with the player
        // alive.
        Down();
        // Wall, water and zigzag walls, run straight through.
        Assert.True(RunUntil(() => Shown<LevelCompleteScreen>(), 5));
        Assert.Equal(PlayerState.Alive, Player.State.Get());
    }
}
