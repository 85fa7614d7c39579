/*
 * Checks what the first start does with values already in PlayerPrefs: the main screen shows the
 * saved best score, coins and sound setting, the services start, and the daily visit counters are
 * updated. A second test seeds yesterday's visit to check the day and streak counting.
 */
using System;
using System.Linq;
using CustomService;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests : GameTest
{
    static string Text(string name)
    {
        // Only active objects are matched, so a Text with the same name on a hidden screen is
        // skipped.
        return UnityEngine.Object.FindObjectsOfType<Text>().First(t => t.gameObject.name == name && t.gameObject.activeInHierarchy).text;
    }

    [Fact]
    public void StartShowsTheMainScreenWithSavedBestScoreLevelAndCoinsAndStartsTheServices()
    {
        // BestScore is written with the encrypted helper and the others as plain ints. Sounds set
        // to 0 turns sound off while music keeps its default.
        PlayerPrefsUtility.SetEncryptedInt("BestScore", 7);
        PlayerPrefs.SetInt("Coins", 12);
        PlayerPrefs.SetInt("Sounds", 0);
        Start();

        Assert.True(Shown<MainScreen>());
        Assert.Equal("main", Game.CurrentScreen.Get());
        Assert.Equal(GameMode.Infinity, Game.Mode.Get());
        Assert.Equal("Best: 7", Text("BestScore"));
        Assert.Equal("12", Text("Coins"));
        Assert.False(SoundManager.Sounds);
        Assert.True(MusicManager.Music);
        Assert.False(UnityEngine.Object.FindObjectOfType<MoPubAdsProvider>().IsBannerHidden(GameSettings.EBData.banner.Key));
        Assert.Equal(1, PlayerPrefs.GetInt("DailyVisit_Days"));

        Click("Mode");
        Assert.Equal(GameMode.Level, Game.Mode.Get());
        Assert.Equal("1", Text("Level"));
        Assert.Equal("2", Text("NextLevel"));

        Restart();
        // A restart on the same day does not count another day visited.
        Assert.Equal(1, PlayerPrefs.GetInt("DailyVisit_Days"));
    }

    [Fact]
    public void TheStartCountsANewDayVisitedAndTheDaysInARow()
    {
        // Days are counted as whole days since DateTime's zero point, so today - 1 marks yesterday
        // as the last visit.
        int today = (int)(DateTime.Today.Ticks / TimeSpan.TicksPerDay);
        PlayerPrefs.SetInt("DailyVisit_LastDay", today - 1);
        PlayerPrefs.SetInt("DailyVisit_Days", 3);
        PlayerPrefs.SetInt("DailyVisit_DaysInRow", 2);
        Start();

        // What the start saved.
        Assert.Equal(4, PlayerPrefs.GetInt("DailyVisit_Days"));
        Assert.Equal(3, PlayerPrefs.GetInt("DailyVisit_DaysInRow"));
    }
}
