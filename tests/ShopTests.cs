/*
 * Tests the shop screen through its UI: buying a skin with coins, selecting open skins, paying for
 * a money skin, unlocking a skin through a mission, and the no-ads purchase. Money purchases go
 * through UnityPurchasing.PayForTest with the item's key, followed by a short engine run before
 * the result is checked. Starting coins come from a JSON config override. Persistence is proved by
 * repeating assertions after Restart.
 */
using System.Linq;
using CustomService;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using Xunit;

// The shop and skins, missions, no ads and restore.
// Content: ball (open), star (200 coins), diamond (money), medal (mission: collect 100 coins).
public class ShopTests : GameTest
{
    static SkinsDatabase Skins => GameSettings.Data.customization.skins;
    static Skin Skin(string name) => Skins.objectsList.First(s => s.skinName == name);
    static string PlayerSkin => Object.FindObjectOfType<SkinController>().skin.name;
    /// <summary>
    /// Panels are named "Skin_" plus the skin name, the same names the Click calls use.
    /// </summary>
    static ShopSkinPanel Panel(string skin) => Object.FindObjectsOfType<ShopSkinPanel>().First(p => p.name == "Skin_" + skin);

    /// <summary>
    /// Builds the config override that sets the starting coin count.
    /// </summary>
    static string Coins(int count) => "{\"gameplay\":{\"defaultCoinsCount\":" + count + "}}";

    [Theory]
    [InlineData(200, true)]
    [InlineData(199, false)]
    public void ALockedSkinIsBoughtForCoinsOnlyWhenTheyAreEnough(int coins, bool bought)
    {
        Start(Coins(coins));
        Click("Shop");
        Assert.Equal(Skins.objectsList.Count, Object.FindObjectsOfType<ShopSkinPanel>().Length);
        Click("Skin_star");
        Assert.True(Shown<SkinInfoScreen>());
        Assert.Equal("200", UI.GetScreen<SkinInfoScreen>().coinsCostLabel.text);

        Click("BuyCoins");
        Assert.Equal(bought ? 0 : coins, Game.Coins.Get());
        Assert.Equal(bought, Skin("star").IsOpen);
        // Played returns null when the sound never played, so the expected name is null in the
        // failing case.
        Assert.Equal(bought ? "Buy" : null, Played("Buy")?.name);
        Assert.Equal(bought ? "star" : "ball", Skins.CurrentObject.skinName);
        Assert.StartsWith(bought ? "Skin_star" : "Skin_ball", PlayerSkin);
        // A successful purchase closes the info screen, while a failed one leaves it open. The
        // shop stays open in both cases.
        Assert.Equal(!bought, Shown<SkinInfoScreen>());
        Assert.True(Shown<ShopScreen>());
    }

    [Fact]
    public void ABoughtSkinStaysOpenAfterARestartAndAClickSelectsAnOpenSkin()
    {
        Start(Coins(200));
        Click("Shop");
        Click("Skin_star");
        Click("BuyCoins");
        Restart();
        Assert.True(Skin("star").IsOpen);
        Assert.Equal("star", Skins.CurrentObject.skinName);

        Click("Shop");
        Click("Skin_ball");
        Assert.False(Shown<SkinInfoScreen>());
        Assert.Equal("ball", Skins.CurrentObject.skinName);
        Assert.StartsWith("Skin_ball", PlayerSkin);
        // Only the blue channel is compared. It is enough to tell the selected panel's circle
        // colour from the default, while the locked diamond's icon shows its closed alpha.
        Assert.Equal(Panel("ball").selectedColor.b, Panel("ball").bgSecondCircle.color.b);
        Assert.Equal(Panel("star").defaultColor.b, Panel("star").bgSecondCircle.color.b);
        Assert.Equal(Panel("diamond").closedAlpha, Panel("diamond").icon.color.a);
        Click("Back");
        Assert.False(Shown<ShopScreen>());
        Assert.True(Shown<MainScreen>());
        // The second Restart shows that a later selection is also stored, not just the purchase.
        Restart();
        Assert.Equal("ball", Skins.CurrentObject.skinName);
        Assert.StartsWith("Skin_ball", PlayerSkin);
    }

    [Fact]
    public void AMoneySkinStaysLockedUnpaidAndOpensSelectedWhenTheStorePays()
    {
        // No setting passes the purchase check.
        Start("{\"debug\": {\"openAllSkins\": true}}");
        Click("Shop");
        Click("Skin_diamond");
        // Paying is refused here even with the debug flag that opens every skin, so the skin stays
        // locked and the info screen stays up.
        Assert.Equal("$0.99", UI.GetScreen<SkinInfoScreen>().payCostlabel.text);
        Click("BuyMoney");
        Assert.False(Skin("diamond").IsOpen);
        Assert.True(Shown<SkinInfoScreen>());

        // Once the store pays the skin's key, the skin is opened and selected and the info screen
        // closes.
        UnityPurchasing.PayForTest(Skin("diamond").PayKey);
        Engine.Run(0.5f);
        Assert.True(Skin("diamond").IsOpen);
        Assert.Equal("diamond", Skins.CurrentObject.skinName);
        Assert.False(Shown<SkinInfoScreen>());
        Assert.True(Shown<ShopScreen>());
    }

    [Fact]
    public void AMissionCompletedWhenTheMainScreenShowsOpensItsSkinAndIsRemembered()
    {
        // A faster run keeps the test short.
        Start("{\"gameplay\":{\"defaultCoinsCount\":90},\"player\":{\"speed\":40}}");
        MissionManager missions = Singletone<MissionManager>.Instance;
        Mission collect = missions.GetMission("mission_coins");
        Click("Shop");
        Click("Skin_medal");
        SkinInfoScreen info = UI.GetScreen<SkinInfoScreen>();
        Assert.Equal("Collect 100 coins", info.missiondescriptionlabel.text);
        Assert.Equal("90%", info.missionProgress.percents.text);
        Click("Ok");
        Click("Back");

        // A level brings the coins to 100 or more; the missions are checked when the main screen shows again.
        Click("Mode");
        Down();
        Assert.True(RunUntil(() => Shown<LevelCompleteScreen>(), 20f));
        Up();
        Assert.True(Game.Coins.Get() >= 100);
        // Having 100 coins is not enough: the mission is only checked when Next brings back the
        // main screen.
        Assert.False(collect.IsCompleted);
        Click("Next");
        Assert.True(collect.IsCompleted);
        Assert.Same(collect, MissionManager.LastCompleted);
        Assert.True(Skin("medal").IsOpen);
        Assert.Equal("OpenSkin", Played("OpenSkin")?.name);

        Restart();
        Assert.True(Skin("medal").IsOpen);
        // After Restart, LastCompleted is a restored object, so it is compared by key rather than
        // by reference.
        Assert.Equal("mission_coins", MissionManager.LastCompleted.SecretUniqueKey);
    }

    [Fact]
    public void NoAdsStaysOffUnpaidAndAPaidAnswerHidesTheBannerAndTheButtonForGood()
    {
        Start();
        MoPubAdsProvider ads = Object.FindObjectOfType<MoPubAdsProvider>();
        Click("Settings");
        Click("NoAds");
        // Neither the NoAds click nor Restore changes anything without a paid answer.
        Click("Restore");
        Assert.False(AdsController.NoADS);
        Assert.False(ads.IsBannerHidden("banner_main"));
        Assert.True(UI.noAdsButton.gameObject.activeInHierarchy);

        UnityPurchasing.PayForTest(Singletone<Purchaser>.Instance.NoAdsKey);
        Engine.Run(0.5f);
        Assert.True(AdsController.NoADS);
        Assert.True(ads.IsBannerHidden("banner_main"));
        Assert.False(UI.noAdsButton.gameObject.activeSelf);

        Restart();
        Assert.True(AdsController.NoADS);
        // The provider is looked up again after Restart instead of reusing ads.
        Assert.True(Object.FindObjectOfType<MoPubAdsProvider>().IsBannerHidden("banner_main"));
        Assert.False(UI.noAdsButton.gameObject.activeSelf);
    }
}
