using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// Play a level in level mode, and the boost. Level 1 of the content runs straight
// through: 21 glasses, 15 coins, three perfect glasses that start the boost, then a pool and a wall at +90 degrees.
public class LevelTests : GameTest
{
    static Transform Tube => Object.FindObjectOfType<RotateController>().elementsParent;
    /// <summary>
    /// The player's distance along the run.
    /// </summary>
    static float Z => Player.Position.Get().z;

    static float TubeAngle()
    {
        float z = Tube.eulerAngles.z;
        // eulerAngles.z lies in 0 to 360. Folding it into -180 to 180 lets a turn to -90 read as
        // -90, not 270.
        return z > 180 ? z - 360 : z;
    }

    [Fact]
    public void HoldingRunsTheLevelToItsEndAndNextOpensTheNextLevelRemembered()
    {
        Start();
        Click("Mode");
        Assert.Equal(GameMode.Level, Game.Mode.Get());
        LevelProgressUIController progress = Object.FindObjectOfType<LevelProgressUIController>();
        string distance = progress.distanceLabel.text;
        Down();
        Assert.Equal(GameState.Started, Game.State.Get());
        Assert.Equal(GameSettings.Data.player.speed, Player.GetComponent<Rigidbody>().velocity.z, 3);

        // The first glass: +1 on level 1, "+1" over the player, the Glass sound.
        Assert.True(RunUntil(() => Game.Score.Get() > 0, 2f));
        Assert.Equal(1, Game.Score.Get());
        Assert.Equal("Glass", Played("Glass")?.name);
        Assert.Equal("+1", Object.FindObjectOfType<PlusScoreUI>().pool.GetComponentInChildren<Text>().text);
        Assert.True(Shown<GameScreen>() && !Shown<MainScreen>());
        // The first coin flies to the counter: one more. The progress bar and distance have moved.
        Assert.True(RunUntil(() => Game.Coins.Get() > 50, 2f));
        // The run starts from 50 coins, so the first coin makes 51.
        Assert.Equal(51, Game.Coins.Get());
        Assert.True(progress.progressbar.fillAmount > 0f);
        Assert.NotEqual(distance, progress.distanceLabel.text);

        // Dragging turns the tube, no further than maxAngles; a new touch dragged back by 225 pixels turns it back.
        Drag(1000);
        Engine.Run(0.5f);
        Assert.Equal(-90f, TubeAngle(), 1);
        Up();
        Down();
        Drag(-225);
        Engine.Run(0.5f);
        Assert.InRange(TubeAngle(), -1f, 1f);

        // Every glass of the level scored; its last gate completes it.
        Assert.True(RunUntil(() => Shown<LevelCompleteScreen>(), 15f));
        Assert.Equal(GameState.Default, Game.State.Get());
        // 21 glasses at 1 point each on level 1.
        Assert.Equal(21, Game.Score.Get());
        Assert.Equal("LevelComplete", Played("LevelComplete")?.name);
        Engine.Run(1f);
        Assert.Equal("Level 1", Object.FindObjectOfType<LevelCompleteScreen>().textLevelNum.text);
        Up();

        Click("Next");
        Assert.True(Shown<MainScreen>());
        // The saved level number counts from zero, so 1 is shown as "2". The restart checks that
        // it was stored.
        Assert.Equal(1, Game.CurrentLevelNumber.Get());
        Assert.Equal("2", progress.currentLevel.text);
        Restart();
        Assert.Equal(1, Game.CurrentLevelNumber.Get());
        Assert.Equal("2", Object.FindObjectOfType<LevelProgressUIController>().currentLevel.text);
    }

    [Fact]
    public void EachGlassScoresTheLevelNumberPlusOne()
    {
        const int level = 2;
        // InfinityLevelNumber holds that zero-based index. Index 2 makes each glass worth 3.
        PlayerPrefs.SetInt("InfinityLevelNumber", level);
        Start();
        Click("Mode");
        Down();

        Assert.True(RunUntil(() => Game.Score.Get() > 0, 2f));
        Assert.Equal(level + 1, Game.Score.Get());
    }

    [Fact]
    public void PerfectGlassesStartTheBoostWhichSpeedsUpMakesWaterHarmlessAndEndsAfterItsDuration()
    {
        Start();
        Click("Mode");
        Down();
        PlayerBonuceBoostController boost = Object.FindObjectOfType<PlayerBonuceBoostController>();
        Rigidbody body = Player.GetComponent<Rigidbody>();
        BoostSettings settings = GameSettings.Data.bonuces.boost;
        float speed = GameSettings.Data.player.speed;

        // Two perfect glasses: no boost yet, the vignette blinks.
        Assert.True(RunUntil(() => Player.PerfectGlassDestroyed.Get() == 2, 8f));
        // A short run gives the vignette's blink time to show.
        Engine.Run(0.1f);
        Assert.False(Player.Boost.Get());
        Assert.True(boost.effect.vignette.color.a > 0f);

        // The third: the boost, speedCounter times faster.
        Assert.True(RunUntil(() => Player.Boost.Get(), 5f));
        // The boost's duration is measured from the first frame it is on, within 0.1 seconds
        // either way.
        float started = Time.time;
        Engine.Step();
        Assert.Equal("AddBoost", Played("AddBoost")?.name);
        Assert.Equal(speed * settings.speedCounter, body.velocity.z, 3);
        Assert.True(boost.effect.vignette.color.a > 0f);

        // Turned by -90 degrees, the ball runs through the pool at +90: harmless now; the wall at +90 after it breaks
        // for double score.
        Drag(300);
        Assert.True(RunUntil(() => Z > 160f, 2f));
        int score = Game.Score.Get();
        Assert.True(RunUntil(() => Game.Score.Get() > score, 1f));
        Assert.Equal(score + 2, Game.Score.Get());
        Assert.Equal(PlayerState.Alive, Player.State.Get());

        // Standing still, the boost runs down and ends after its duration.
        Up();
        // Releasing the touch does not end the boost; only its duration does.
        Assert.True(Player.Boost.Get());
        Assert.True(RunUntil(() => !Player.Boost.Get(), 5f));
        Assert.InRange(Time.time - started, settings.duration - 0.1f, settings.duration + 0.1f);
        Assert.Equal("RemoveBoost", Played("RemoveBoost")?.name);
        Assert.Equal(GameState.Started, Game.State.Get());
        Down();
        // Once the boost is over, pressing again runs at the base speed.
        Assert.Equal(speed, body.velocity.z, 3);
    }
}
