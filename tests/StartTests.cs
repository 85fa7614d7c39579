using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void StartShowsTheMainScreenWithBestScoreLevelsAndCoins()
    {
        PlayerPrefs.SetInt("BestScore", 0);
        Start();

        Assert.True(Shown<MainScreen>());
        Assert.Equal(GameState.Preparing, Game.State.Get());
        Assert.Equal(GameMode.Infinity, Game.Mode.Get());
        Assert.Equal("main", Game.CurrentScreen.Get());
        Assert.Equal(GameSettings.Data.gameplay.defaultCoinsCount, Game.Coins.Get());
        Assert.Equal(1, DefaultUtility.DailyVisit.GetNumberDaysVisited());
    }
}
