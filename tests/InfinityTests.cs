/*
 * Plays infinity mode, where elements keep being generated while the player runs, and checks the
 * best score and palette changes it causes. The tests set PlayerPrefs before Start so that the
 * game loads them, then switch modes with the Mode button and hold the touch to run. Elements
 * counts the element controllers in the scene, and WallColor reads the colour of the first wall
 * found, so both follow whatever the level holds at that moment. ColorNear lets two colours match
 * when their total difference is small.
 */
using System;
using UnityEngine;
using Xunit;

public class InfinityTests : GameTest
{
    static int Elements => UnityEngine.Object.FindObjectsOfType<ElementPrefabController>().Length;
    // What a wall of the level wears.
    static Color WallColor => UnityEngine.Object.FindObjectOfType<WallElement>().skin.GetComponent<MeshRenderer>().sharedMaterial.GetColor("_Color");

    [Fact]
    public void InfinityRunGeneratesEndlesslyAndSavesANewBestScore()
    {
        // Past the first level, with a best of 5; immortal, so the run goes on past every element.
        PlayerPrefs.SetInt("InfinityLevelNumber", 1);
        // Saved encrypted, and read back the same way in the assertions below, so the stored best
        // is 5 when the game loads.
        PlayerPrefsUtility.SetEncryptedInt("BestScore", 5);
        Start("{\"debug\": {\"immortality\": true}, \"player\": {\"speed\": 30}}");
        // Before any switch the progress panel is hidden; the first click on Mode goes to level
        // mode and shows it.
        Assert.False(UI.GetScreen<GameScreen>().progressPanel.activeSelf);

        Click("Mode");
        Assert.True(UI.GetScreen<GameScreen>().progressPanel.activeSelf);
        Assert.Equal(GameMode.Level, Game.Mode.Get());
        // The mode image shows the other mode, the one the next click switches to: in level mode
        // it is InfinityMode.
        Assert.Equal("InfinityMode", UI.gameModeImage.sprite.name);
        Click("Mode");
        Assert.Equal(GameMode.Infinity, Game.Mode.Get());
        Assert.Equal("LevelMode", UI.gameModeImage.sprite.name);
        // The number of elements built at the start. It is kept to compare with the count once
        // more than that many elements have been passed.
        int generated = Elements;

        Down();
        // Passing more elements than were built at the start proves that new ones were generated.
        // Immortality and speed 30 let this happen within 25 seconds.
        Assert.True(RunUntil(() => Game.CountCompletedPrefabElements.Get() > generated, 25));
        // One added for each passed, the oldest dropped; no level end.
        Assert.Equal(generated, Elements);
        Assert.Equal(GameState.Started, Game.State.Get());
        Assert.False(Shown<LevelCompleteScreen>());
        Assert.False(UI.GetScreen<GameScreen>().progressPanel.activeSelf);

        int score = Game.Score.Get();
        // With a score above the saved 5, the new best appears in four places: the game value, the
        // encrypted prefs, the services and the main screen label, which ends in ": " and the
        // score.
        Assert.True(score > 5);
        Assert.Equal(score, Game.BestScore.Get());
        Assert.Equal(score, PlayerPrefsUtility.GetEncryptedInt("BestScore"));
        Assert.Equal(score, ServiceController.Instance.Services.BestScore);
        Assert.EndsWith(": " + score, UI.GetScreen<MainScreen>().bestScore.text);
        // "New best" once a run.
        Assert.Equal(1, Game.BeatBestScore.Get());
        Assert.Equal("NewBest", UI.GetScreen<GameScreen>().Animator.LastPlayed);
    }

    [Fact]
    public void RestartInInfinityModeAndTheEndOfALevelMoveToTheNextPalette()
    {
        Start("{\"player\": {\"speed\": 30}}");
        Palette[] palettes = GameSettings.Data.ui.palettes;
        // The palette in use at the start. Later palettes are found by stepping on from this
        // index.
        int first = Array.IndexOf(palettes, GlobalColorController.Instance.CurrentColor);
        Assert.Equal(palettes[first].fog, RenderSettings.fogColor, new ColorNear());
        Assert.Equal(palettes[first].wall, WallColor, new ColorNear());

        Down();
        // Without immortality the straight run dies. The wait lets the fail screen's Restart
        // become active, and meanwhile the coins text wears the dark UI colour.
        Assert.True(RunUntil(() => Shown<GameFailScreen>(), 10));
        Up();
        Engine.Run(2.5f);
        Assert.Equal(palettes[first].uiDark, UI.GetScreen<CoinsScreen>().coins.color, new ColorNear());
        Click("Restart", 2f);

        // The index wraps round: with 4 palettes and the first at index 3, the next is
        // palettes[0].
        Palette next = palettes[(first + 1) % palettes.Length];
        Assert.True(Shown<MainScreen>());
        Assert.Same(next, GlobalColorController.Instance.CurrentColor);
        Assert.Equal(next.fog, RenderSettings.fogColor, new ColorNear());
        Assert.Equal(next.wall, WallColor, new ColorNear());
        // After the restart, the coins text wears the light UI colour of the new palette, not the
        // dark one it had on the fail screen.
        Assert.Equal(next.uiLight, UI.GetScreen<CoinsScreen>().coins.color, new ColorNear());

        // Level mode: the first level is run straight through; Next moves on (ui.setMode is OnEndLevel).
        Click("Mode");
        // Switching mode alone does not change the palette.
        Assert.Same(next, GlobalColorController.Instance.CurrentColor);
        Down();
        Assert.True(RunUntil(() => Shown<LevelCompleteScreen>(), 10));
        Up();
        Click("Next");
        // Finishing the level and pressing Next leaves the palette two steps from the first: one
        // step for the restart and one for the level's end.
        Assert.Same(palettes[(first + 2) % palettes.Length], GlobalColorController.Instance.CurrentColor);
    }

    // The game's colour changes stop a step short of the new colour.
    class ColorNear : System.Collections.Generic.IEqualityComparer<Color>
    {
        /// <summary>
        /// The three colour-channel differences are added and alpha is ignored. Differences of 0.1,
        /// 0.05 and 0.04 give 0.19 and match; 0.1, 0.05 and 0.05 give 0.2 and do not.
        /// </summary>
        public bool Equals(Color a, Color b) => Mathf.Abs(a.r - b.r) + Mathf.Abs(a.g - b.g) + Mathf.Abs(a.b - b.b) < 0.2f;
        /// <summary>
        /// Every colour has the same hash, so no pair is told apart by hash and Equals always
        /// decides.
        /// </summary>
        public int GetHashCode(Color c) => 0;
    }
}
