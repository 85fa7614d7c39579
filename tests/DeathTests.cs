using System.Linq;
using CustomService;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Die, continue or restart, and the shield.</summary>
public class DeathTests : GameTest
{
    // Level 1 in level mode, the tube turned by 90 degrees: the side wall of its 4th element kills,
    // or, turned past them (and with no boost from its perfect glasses), the side water of its 6th.
    void RunInto(DeathType kind = DeathType.Wall)
    {
        // The Mode button toggles, so it is clicked only when not already in level mode.
        if (Game.Mode.Get() != GameMode.Level)
            Click("Mode");
        Down();
        // The wait's result is not checked: if the point is not reached, the drag still happens
        // and the death-type assertion catches it.
        if (kind == DeathType.Water)
            RunUntil(() => Player.Position.Get().z > 100, 10);
        Drag(225);
        Assert.True(RunUntil(() => Player.State.Get() == PlayerState.Dead, 10));
        Assert.Equal(kind, Player.DeathType.Get());
        // Released so that the next Down is a fresh touch.
        Up();
    }

    static bool Active(string name)
    {
        // Click takes the first active button by name and throws when none is; this lets a test
        // wait for one first.
        return Object.FindObjectsOfType<Button>().Any(b => b.gameObject.name == name && b.gameObject.activeInHierarchy);
    }

    [Theory]
    [InlineData(DeathType.Wall, "FailWall")]
    [InlineData(DeathType.Water, "FailWater")]
    public void DeathThenContinueForCoinsRespawnsAndRunsOn(DeathType kind, string sound)
    {
        // Boost off, so the water run is not carried past the 6th element.
        Start("{\"bonuces\": {\"boost\": {\"isActive\": false}}}");
        Transform ball = Object.FindObjectOfType<SkinController>().skin.transform;
        // Kept to check that water sinks the ball and that a continue puts it back at this height.
        float ballY = ball.position.y;
        RunInto(kind);
        float deadAt = Player.Position.Get().z;

        Assert.Equal(GameState.GameFail, Game.State.Get());
        Assert.Equal(1, Game.DeathCount.Get());
        Assert.NotNull(Played(sound));
        if (kind == DeathType.Wall)
            Assert.NotNull(Object.FindObjectOfType<PlayerSplash>());
        else
            Assert.True(ball.position.y < ballY);
        Assert.True(RunUntil(() => Shown<GameFailScreen>(), 2));
        // The level timer stays paused on the fail screen when the app loses and regains focus.
        float levelTime = Game.LevelTime.Get();
        Engine.ApplicationFocus(false);
        Engine.ApplicationFocus(true);
        // Half a second with focus back: the level time must not have moved.
        Engine.Run(0.5f);
        Assert.Equal(levelTime, Game.LevelTime.Get());
        // A touch on the fail screen lands on it, not on the ball.
        Down();
        Up();
        Assert.Equal(PlayerState.Dead, Player.State.Get());

        int coins = Game.Coins.Get();
        // Waits 0.9 s, under one second, so the countdown label is still on its first value when
        // read.
        Click("Continue", 0.9f);
        Assert.Equal(coins - GameSettings.Data.gameplay.continueSettings.cost, Game.Coins.Get());
        Assert.Equal("3", UI.GetScreen<GameScreen>().continueTimerLabel.text);
        Assert.True(RunUntil(() => Game.State.Get() == GameState.Started, 4));
        Assert.False(Shown<GameFailScreen>());
        Assert.Equal(PlayerState.Ready, Player.State.Get());
        Assert.Null(Object.FindObjectOfType<PlayerSplash>());
        Assert.Equal(ballY, ball.position.y, 2);
        // The respawn is between 1 unit and one element length behind the point of death.
        Assert.InRange(deadAt - Player.Position.Get().z, 1f, GameContent.ElementLength);

        Down();
        // Getting 5 units past the death point proves the respawn is clear of the wall.
        Assert.True(RunUntil(() => Player.Position.Get().z > deadAt + 5, 2));
        Assert.Equal(PlayerState.Alive, Player.State.Get());
    }

    [Fact]
    public void DeathThenRestartRebuildsTheLevel()
    {
        Start();
        RunInto();
        float deadAt = Player.Position.Get().z;
        Assert.True(Game.Score.Get() > 0);
        Assert.True(RunUntil(() => Active("Restart"), 3));

        Click("Restart");
        Assert.True(RunUntil(() => Shown<MainScreen>(), 2));
        Assert.False(Shown<GameFailScreen>());
        Assert.Equal(GameState.Preparing, Game.State.Get());
        Assert.Equal(PlayerState.Ready, Player.State.Get());
        Assert.Equal(0, Game.Score.Get());
        // A restart charges nothing: the coins stay at the 50 a fresh save has.
        Assert.Equal(50, Game.Coins.Get());
        // The level is built again from where the player stands: the same run dies at the same wall.
        float start = Player.Position.Get().z;
        Assert.Equal(start, Game.PrefabModeLevelStartPos.Get());
        RunInto();
        Assert.Equal(2, Game.DeathCount.Get());
        // deadAt is absolute, so this holds only while the first level starts at z 0; the second
        // run is measured from its new start.
        Assert.Equal(deadAt, Player.Position.Get().z - start, 1);
    }

    [Fact]
    public void ShieldOfferedAfterTheAttemptsBreaksOneWall()
    {
        // With 2 attempts, the shield is offered on the second restart, not the first.
        Start("{\"bonuces\": {\"shield\": {\"attemptsForReceive\": 2}}}");
        for (int attempt = 1; attempt <= 2; attempt++) {
            RunInto();
            Assert.True(RunUntil(() => Active("Restart"), 3));
            Click("Restart");
            Assert.Equal(attempt == 2, Shown<ShieldScreen>());
            Assert.Equal(attempt == 1, Shown<MainScreen>());
        }

        Click("Shield");
        Assert.True(Player.Shield.Get());
        // Paid from the 50 coins a fresh save has.
        Assert.Equal(50 - GameSettings.Data.bonuces.shield.settingsGetMethod.cost, Game.Coins.Get());
        Assert.True(Shown<MainScreen>());
        Assert.False(Shown<ShieldScreen>());

        Down();
        Drag(225);
        // The shield is used up on the wall that would have killed, and the player lives on.
        Assert.True(RunUntil(() => !Player.Shield.Get(), 10));
        Assert.NotNull(Played("RemoveShield"));
        Assert.Equal(PlayerState.Alive, Player.State.Get());
        // Turned the other way at once, the ball meets the element's other wall: without the shield it kills.
        Drag(-450);
        Assert.True(RunUntil(() => Player.State.Get() == PlayerState.Dead, 2));
        Assert.Equal(DeathType.Wall, Player.DeathType.Get());
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void WithoutEnoughCoinsTheContinueIsForVideoOrNone(bool noAds)
    {
        Start();
        // One coin short of the continue cost.
        int coins = GameSettings.Data.gameplay.continueSettings.cost - 1;
        Game.Coins.Set(coins);
        AdsController.NoADS = noAds;
        int videos = 0;
        // Counts rewarded videos that complete.
        AdsController.Instance.ADS.RewardedComplete += n => videos++;
        RunInto();

        if (noAds) {
            // No coins and no ads: nothing to offer, so the level restarts without a fail screen.
            Assert.True(RunUntil(() => Shown<MainScreen>(), 2));
            Assert.False(Shown<GameFailScreen>());
            Assert.Equal(GameState.Preparing, Game.State.Get());
        } else {
            Assert.True(RunUntil(() => Shown<GameFailScreen>(), 2));
            Assert.True(UI.GetScreen<GameFailScreen>().continueForVideoPanel.activeInHierarchy);
            // Offline the video does not show, and its callbacks do not wait for the next one.
            Application.internetReachability = NetworkReachability.NotReachable;
            Click("Continue");
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            Assert.Equal(0, videos);
            Click("Continue");
            Assert.Equal(1, videos);
            Assert.True(RunUntil(() => Game.State.Get() == GameState.Started, 4));
            Assert.Equal(PlayerState.Ready, Player.State.Get());
            // The video was watched, then closed: one continue and no restart.
            Assert.Equal(1, Game.ContinuesOnLevel.Get());
            Assert.False(Shown<MainScreen>());
        }
        // Neither path spends coins: a video continue is free.
        Assert.Equal(coins, Game.Coins.Get());
    }

    [Theory]
    [InlineData(1, 0)]
    [InlineData(2, 1)]
    public void AnInterstitialEveryInterFailFrequencyDeaths(int deathsBefore, int interstitials)
    {
        Start();
        // After the death the count is 2 (no interstitial) or 3 (one), as the data pairs them.
        Game.DeathCount.Set(deathsBefore);
        int shown = 0;
        AdsController.Instance.ADS.InterstitialShown += n => shown++;
        RunInto();
        // The countdown runs out: the level restarts.
        Assert.True(RunUntil(() => Shown<MainScreen>(), GameSettings.Data.ui.continueScreenTime + 2));

        Assert.Equal(deathsBefore + 1, Game.DeathCount.Get());
        Assert.Equal(interstitials, shown);
    }
}
