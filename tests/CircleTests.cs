/*
 * Runs the game in the mode chosen by the settings override and drives it only through touches,
 * drags, button clicks and frame steps from GameTest, then checks the game's values, the screens
 * shown and the saved challenge state. Each test calls Start with the override first, because the
 * JSON has to be written before scene 0 loads. PlayChallenge then walks the menus by button name,
 * and each click runs one second of game time.
 */
using Xunit;

// Circle mode (GameplayMode.Circles) and its challenges, from the start with the settings override.
public class CircleTests : GameTest
{
    /// <summary>
    /// Start writes this to settings.json. Only gameplay.mode is overridden; every other setting
    /// keeps its default.
    /// </summary>
    const string Circles = "{\"gameplay\":{\"mode\":1}}";

    [Fact]
    public void InfinityCircleLevelCompletesWhenItsCirclesArePassed()
    {
        Start(Circles);
        // Read before the run so that the count of completed circles at the end can be compared
        // with the level's own total.
        int circles = Game.CurrentLevelCirclesCount.Get();

        Down();
        Assert.True(RunUntil(() => Shown<LevelCompleteScreen>(), 15f));

        Assert.Equal(circles, Game.CountCompletedCircles.Get());
        // Completion leaves CurrentLevelNumber at 1 and the player alive, so the complete screen
        // came from passing circles, not from a death.
        Assert.Equal(1, Game.CurrentLevelNumber.Get());
        Assert.True(Game.Score.Get() > 0);
        Assert.Equal(PlayerState.Alive, Player.State.Get());
    }

    [Fact]
    public void SlowMotionLowersSlowCoffAndRestoresIt()
    {
        Start(Circles);
        Down();

        // The three waits run in order, each timed from where the last one stopped. The slow-down
        // must begin within 8 seconds of the touch, reach the configured minimum scale within 2
        // more, and come back to exactly 1 within 4 after that.
        Assert.True(RunUntil(() => Game.SlowCoff.Get() < 1f, 8f));
        Assert.True(RunUntil(() => Game.SlowCoff.Get() <= GameSettings.Data.bonuces.slowMotion.slowMotionMinTimeScale, 2f));
        Assert.True(RunUntil(() => Game.SlowCoff.Get() == 1f, 4f));
    }

    // Challenge1 is done when its circles are passed (its walls need the tube turned), Challenge2 when its timer ends.
    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    public void ChallengeCompletesAndIsSavedAsCompleted(int index)
    {
        Start(Circles);
        PlayChallenge(index);
        Assert.True(Shown<ChallengeGameScreen>());

        // Both challenges get the same touch and 300-pixel drag to the left. The touch stays down
        // until the list returns, so the release comes only after completion.
        Down();
        Drag(-300);
        Assert.True(RunUntil(() => Shown<ChallengeListScreen>(), 15f));
        Up();

        // Completion is checked in two places: the saved state of level pack 0 and the list's
        // button, which is named from the 1-based challenge number (index 0 gives "Challenge1").
        Assert.True(CompleteChallengesController.GetLevelPackInfo(0).IsComplete(index));
        Assert.Contains(UnityEngine.Object.FindObjectsOfType<ChallengeButton>(), b => b.name == "Challenge" + (index + 1) && b.Complete);
    }

    [Fact]
    public void DyingInAChallengeFailsItBackToTheList()
    {
        Start(Circles);
        PlayChallenge(0);

        Down();
        // With no drag the tube stays unturned, so the run ends in a death within 8 seconds. The
        // list must then appear within 2 more.
        Assert.True(RunUntil(() => Player.State.Get() == PlayerState.Dead, 8f));
        Assert.True(RunUntil(() => Shown<ChallengeListScreen>(), 2f));

        // A death in a challenge skips the fail screen and its continue offer, and the challenge
        // is not saved as complete.
        Assert.False(Shown<GameFailScreen>());
        Assert.False(Shown<ChallengeGameScreen>());
        Assert.False(CompleteChallengesController.GetLevelPackInfo(0).IsComplete(0));
    }

    static void PlayChallenge(int index)
    {
        // Each Click finds the active button by name and then runs one second, which gives the
        // next button time to appear. The three clicks must come in this order.
        Click("Challenges");
        Click("Challenge" + (index + 1));
        Click("PlayChallenge");
    }
}
