/*
 * Builds the UI root with its UIScreenController and all the screens, returns the controller to
 * become settings.ui, and finally sorts the screens' texts and images into the colour groups that
 * UIColorController uses. BuildUI calls one builder per screen. These builders fill the
 * controller's button fields, give each screen its widgets and place the list-item templates under
 * the shared prefabs holder. Every screen is made through Screen<T>, which adds an Animator with
 * the named bool parameters, sets the first of them if the screen starts shown, and only then adds
 * the screen script. The helpers at the end create labels, localized texts, pictures, full-screen
 * backdrops and buttons, each as a child object with a RectTransform.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The UI of scene 1: the screen controller and every screen with its widgets. Buttons whose scripts do not
/// wire them get here the listener the inspector held. Button objects have unique names (the host clicks by name).
/// </summary>
public static partial class GameStart
{
    /// <summary>
    /// player supplies the anchor for the score texts and the debug screenshooter. input goes to
    /// the challenge game screen, colors receives the colour groups, and pause receives its
    /// buttons.
    /// </summary>
    static UIScreenController BuildUI(GameObject player, InputController input, UIColorController colors, PauseController pause)
    {
        // The UI root goes through Root like the other roots, so it is the last root to be
        // switched on in BuildMainScene.
        GameObject ui = Root("UI", true);
        UIScreenController controller = Add<UIScreenController>(ui);
        controller.gameFailScreenShowDelay = 0.5f;
        controller.restartLevelDelay = 0.3f;
        controller.showRestartedGameDelay = 0.6f;
        controller.shieldHideDelay = 0.1f;
        controller.hasPurchases = true;
        controller.hasShop = true;
        // Reads settings.data after any settings.json overrides, so the file can change the
        // gameplay mode and with it whether challenges exist.
        controller.hasChallenges = settings.data.gameplay.mode == GameplayMode.Circles;

        Transform t = ui.transform;
        // The level progress listens all the time (screens are switched off when hidden); it draws on the game screen.
        LevelProgressUIController progress = Add<LevelProgressUIController>(UI(t, "LevelProgress"));
        MainScreen main = BuildMainScreen(t, controller, player);
        // The main screen and the game screen share the one progress controller.
        main.progress = progress;
        GameScreen game = BuildGameScreen(t, pause, player, progress);
        BuildCoinsScreen(t);
        BuildLevelCompleteScreen(t);
        BuildGameFailScreen(t);
        BuildShieldScreen(t);
        BuildShopScreens(t);
        // The info screen starts hidden with a single "Show" parameter. Its close button calls
        // info.Hide directly.
        InfoScreen info = Screen<InfoScreen>(t, "InfoScreen", false, "Show");
        Backdrop(info.transform, "Backdrop");
        Say(info.transform, "InfoText", "info");
        AddButton(info.transform, "CloseInfo", info.Hide);
        BuildRateUsScreen(t);
        Screen<HideScreen>(t, "HideScreen", false, "Show");
        BuildDebugLevelsScreen(t, controller);
        BuildChallengeScreens(t, input);

        // This must follow BuildMainScreen, which sets controller.noAdsButton.
        Add<NoAdsButtonController>(ui).noAdsButtons = new[] { controller.noAdsButton.gameObject };
        // The light group takes every text and image under the main, game and coins screens.
        // Passing true means inactive children also count.
        colors.lightUi = Parts(main, game, ui.GetComponentInChildren<CoinsScreen>(true));
        // The dark group takes the info screen and the shop. The shop is still active at this
        // point and is hidden only in AfterWake.
        colors.darkUi = Parts(info, controller.GetComponentInChildren<ShopScreen>(true));
        // The custom group starts empty.
        colors.customUi = new UiParts();
        return controller;
    }

    static MainScreen BuildMainScreen(Transform parent, UIScreenController controller, GameObject player)
    {
        // Shown from the start, so "Show" is set true while "Settings" stays false.
        MainScreen main = Screen<MainScreen>(parent, "MainScreen", true, "Show", "Settings");
        Transform t = main.transform;
        main.bestScore = Label(t, "BestScore");
        // The best-score phrase is fetched once as an object, while the tap-to-play text follows
        // the language through Say.
        main.bestScoreLocalize = Frase("best_score");
        Say(t, "TapToPlay", "tap_to_play");

        GameObject buttons = UI(t, "Buttons");
        // The layout group arranges the Shop, Challenges and Mode buttons in a row.
        controller.buttonsGroup = Add<HorizontalLayoutGroup>(buttons);
        controller.shopButton = AddButton(buttons.transform, "Shop");
        // Of the three buttons in the row, only Challenges gets its listener here, calling
        // main.Challenges.
        controller.challengesButton = AddButton(buttons.transform, "Challenges", main.Challenges);
        controller.gameModeButton = AddButton(buttons.transform, "Mode");
        // Circle mode plays levels as challenges only (its level mode needs a challenge).
        controller.gameModeButton.gameObject.SetActive(!controller.hasChallenges);
        controller.gameModeImage = controller.gameModeButton.image;
        // The mode button's image can switch between these two sprites.
        controller.infinityMode = new Sprite("InfinityMode");
        controller.levelMode = new Sprite("LevelMode");
        controller.topButton = AddButton(t, "Top");
        controller.infoButton = AddButton(t, "Info");
        controller.shareButton = AddButton(t, "Share");
        controller.settingsButton = AddButton(t, "Settings");

        // The panel the settings button slides out (an animator bool of the main screen).
        Transform panel = UI(t, "SettingsPanel").transform;
        // The settings panel's sound button toggles sounds only, not music.
        SoundButton(panel, "Sound", false);
        Button music = AddButton(panel, "Music");
        MusicButtonController musicIcon = Add<MusicButtonController>(music.gameObject);
        musicIcon.on = new Sprite("MusicOn");
        musicIcon.off = new Sprite("MusicOff");
        musicIcon.onColor = Color.white;
        musicIcon.offColor = Color.gray;
        musicIcon.jointSprites = new[] { music.image };
        // The listener is added here after the icon's sprites and colours are set. The Image is
        // the button's own, listed as its only joint sprite.
        music.onClick.AddListener(musicIcon.Click);
        controller.noAdsButton = AddButton(panel, "NoAds");
        controller.restoreButton = AddButton(panel, "Restore");
        controller.gpgsLoginButton = AddButton(panel, "Login");
        controller.gpgsLogoutButton = AddButton(panel, "Logout");
        Button support = AddButton(panel, "Support");
        // The support controller is given the same button it sits on.
        Add<EBSupportController>(support.gameObject).supportButton = support;

        // Debug buttons; UIScreenController.InitButtons shows them when the debug settings are on.
        Transform debug = UI(t, "DebugPanel").transform;
        controller.debuglevelsButton = AddButton(debug, "DebugLevels");
        controller.nextDebugLevelButton = AddButton(debug, "NextDebugLevel");
        controller.debugImmortalityButton = AddButton(debug, "Immortality");
        // The "Mark" label sits inside the immortality button.
        Label(controller.debugImmortalityButton.transform, "Mark");
        controller.debugLevelNumberButton = AddButton(debug, "DebugLevelNumber");
        // The level-number label is a child of its own button.
        controller.debugLevelNumber = Label(controller.debugLevelNumberButton.transform, "DebugLevel");
        DebugAttemptsInfoController attempts = Add<DebugAttemptsInfoController>(debug.gameObject);
        // The screenshooter already exists because BuildPlayer runs before BuildUI.
        attempts.screenshooter = player.GetComponent<DebugDeathScreenshooter>();
        // The attempts button sends through the DebugAttemptsInfoController on the debug panel.
        controller.debugAttemptsInfoButton = AddButton(debug, "AttemptsInfo", attempts.Send);
        return main;
    }

    static GameScreen BuildGameScreen(Transform parent, PauseController pause, GameObject player, LevelProgressUIController progress)
    {
        // The game screen is shown from the start with "Show" set true.
        GameScreen game = Screen<GameScreen>(parent, "GameScreen", true, "Show");
        Transform t = game.transform;
        // The score label starts with the text "0".
        game.scoreLabel = Label(t, "Score", "0");
        game.newBest = new AnimationClip("NewBest");
        game.newBestPanel = Add<CanvasGroup>(UI(t, "NewBest"));
        game.continuePanel = Backdrop(t, "ContinuePanel");
        game.continueTimerLabel = Label(game.continuePanel.transform, "ContinueTimer");
        // The continue panel counts down from 3.
        game.continueSeconds = 3;
        game.progressPanel = UI(t, "Progress");
        // The bar and the level and distance labels live in the game screen's panel, while the
        // controller that fills them sits on the UI root.
        progress.progressbar = Picture(game.progressPanel.transform, "Bar");
        progress.currentLevel = Label(game.progressPanel.transform, "Level");
        progress.nextLevel = Label(game.progressPanel.transform, "NextLevel");
        progress.distanceLabel = Label(game.progressPanel.transform, "Distance");
        // The game starts in infinity mode, where GameScreen.Show hides the level progress.
        game.progressPanel.SetActive(false);
        progress.distanceEnabled = true;
        progress.speed = 2f;
        // There is a single pause button and a single unpause button, both on the game screen.
        pause.pauseButtons = new[] { AddButton(t, "Pause") };
        pause.unpauseButtons = new[] { AddButton(t, "Unpause") };
        // Unlike the settings panel's button, this one uses ClickAll, so it toggles both sounds
        // and music.
        SoundButton(t, "SoundAll", true);

        // Flying "+N" texts over the player, on the game screen.
        PlusScoreUI plusScore = Add<PlusScoreUI>(parent.gameObject);
        plusScore.pool = Add<TextPool>(UI(t, "PlusScore"));
        // The text template is a RectTransform object under the inactive prefabs holder, so it
        // never wakes itself.
        plusScore.pool.prefab = Add<Text>(UI(prefabs, "PlusScoreText"));
        Add<Outline>(plusScore.pool.prefab.gameObject);
        plusScore.anchor = player.transform;
        // Over 0.6 each text fades from opaque to transparent white and grows from size 40 to 60.
        plusScore.duration = 0.6f;
        plusScore.begin = Color.white;
        plusScore.end = new Color(1, 1, 1, 0);
        plusScore.beginFontSize = 40;
        plusScore.endFontSize = 60;
        plusScore.moveDirection = -0.1f;
        return game;
    }

    static void BuildCoinsScreen(Transform parent)
    {
        // Shown, but with no parameters, so the condition in Screen sets no bool.
        CoinsScreen coins = Screen<CoinsScreen>(parent, "CoinsScreen", true);
        coins.coins = Label(coins.transform, "Coins");
        CoinMoveUI move = Add<CoinMoveUI>(UI(coins.transform, "CoinMove"));
        // Flying coins are taken from the image pool, built from the FlyingCoin template, and move
        // to the coin icon in 0.5.
        move.target = Picture(coins.transform, "CoinIcon").transform;
        move.pool = Add<ImagePool>(move.gameObject);
        move.pool.prefab = Picture(prefabs, "FlyingCoin");
        move.animationTime = 0.5f;
        coins.coinMoveToScoreController = move;
    }

    static void BuildLevelCompleteScreen(Transform parent)
    {
        LevelCompleteScreen complete = Screen<LevelCompleteScreen>(parent, "LevelCompleteScreen", false, "Show");
        Backdrop(complete.transform, "Backdrop");
        complete.textLevelNum = Label(complete.transform, "LevelNumber");
        complete.level = Frase("level");
        // Next calls Nextlevel on the screen itself.
        AddButton(complete.transform, "Next", complete.Nextlevel);
    }

    static void BuildGameFailScreen(Transform parent)
    {
        GameFailScreen fail = Screen<GameFailScreen>(parent, "GameFailScreen", false, "Show");
        Transform t = fail.transform;
        Backdrop(t, "Backdrop");
        fail.continueProgress = Picture(t, "ContinueBar");
        fail.continueButton = AddButton(t, "Continue");
        // The video and coin panels are both children of the continue button; the screen has
        // fields for each.
        fail.continueForVideoPanel = Say(fail.continueButton.transform, "ForVideo", "watch_video").gameObject;
        ContinueForCoinsPanel forCoins = Add<ContinueForCoinsPanel>(UI(fail.continueButton.transform, "ForCoins"));
        forCoins.coins = Label(forCoins.transform, "Cost");
        fail.continueForCoinsPanel = forCoins.gameObject;
        // The close field holds the Restart button, which calls fail.Restart.
        fail.closeButton = AddButton(t, "Restart", fail.Restart).gameObject;
    }

    static void BuildShieldScreen(Transform parent)
    {
        ShieldScreen shield = Screen<ShieldScreen>(parent, "ShieldScreen", false, "Show");
        Transform t = shield.transform;
        Backdrop(t, "Backdrop");
        Say(t, "ShieldTitle", "shield");
        shield.shieldButton = AddButton(t, "Shield");
        // This follows the same layout as the fail screen, with a video panel and a coin panel
        // inside the shield button.
        shield.shieldForVideoPanel = Say(shield.shieldButton.transform, "ForVideo", "watch_video").gameObject;
        ShieldForCoinsPanel forCoins = Add<ShieldForCoinsPanel>(UI(shield.shieldButton.transform, "ForCoins"));
        forCoins.coins = Label(forCoins.transform, "Cost");
        shield.shieldForCoinsPanel = forCoins.gameObject;
        // Cancel calls CancelAndHide on the shield screen.
        AddButton(t, "Cancel", shield.CancelAndHide);
    }

    // The shop is awake from the start (its skin panels are made in its Awake); AfterWake hides it.
    static void BuildShopScreens(Transform parent)
    {
        // Built shown with no parameters. The backdrop goes in before the skins container.
        ShopScreen shop = Screen<ShopScreen>(parent, "ShopScreen", true);
        Backdrop(shop.transform, "Backdrop");
        shop.backBtn = AddButton(shop.transform, "Back");
        shop.skinsContainer = UI(shop.transform, "Skins").transform;
        // The skin panel template carries its background Image and its Button on the root object,
        // and its icon and ring as children.
        GameObject panel = UI(prefabs, "SkinPanel");
        shop.skinprefab = Add<ShopSkinPanel>(panel);
        shop.skinprefab.bgCircle = Add<Image>(panel);
        shop.skinprefab.btn = Add<Button>(panel);
        shop.skinprefab.icon = Picture(panel.transform, "Icon");
        shop.skinprefab.bgSecondCircle = Picture(panel.transform, "Ring");
        shop.skinprefab.defaultColor = Color.white;
        shop.skinprefab.selectedColor = Color.yellow;
        // A closed skin is drawn at alpha 0.4 and an open one at 1.
        shop.skinprefab.closedAlpha = 0.4f;
        shop.skinprefab.openAlpha = 1f;
        shop.skinprefab.secondRingAlpha = 1f;

        // The skin info screen starts hidden and has no Animator parameters.
        SkinInfoScreen info = Screen<SkinInfoScreen>(parent, "SkinInfoScreen", false);
        Transform t = info.transform;
        Backdrop(t, "Backdrop");
        info.skinIcon = Picture(t, "SkinIcon");
        info.buyForCoinsButton = AddButton(t, "BuyCoins");
        info.buyForMoneyButton = AddButton(t, "BuyMoney");
        info.closeButton = AddButton(t, "CloseSkin");
        info.okButton = AddButton(t, "Ok");
        info.coinsCostLabel = Label(t, "CoinsCost");
        info.payCostlabel = Label(t, "PayCost");
        // The buy description follows the language, while the mission description is a plain label
        // with no key.
        info.buydescriptionlabel = Say(t, "BuyDescription", "buy_skin");
        info.missiondescriptionlabel = Label(t, "MissionDescription");
        info.missionProgress = Add<ProgressController>(UI(t, "MissionProgress"));
        info.missionProgress.progressbar = Picture(info.missionProgress.transform, "Bar");
        info.missionProgress.percents = Label(info.missionProgress.transform, "Percents");
        // Animation is switched off for the mission bar.
        info.missionProgress.enableAnimation = false;
    }

    static void BuildRateUsScreen(Transform parent)
    {
        RateUsScreen rate = Screen<RateUsScreen>(parent, "RateUsScreen", false, "Show");
        Transform t = rate.transform;
        Backdrop(t, "Backdrop");
        Say(t, "RateTitle", "rate_us");
        rate.hideButton = AddButton(t, "CloseRate");
        rate.rateController = Add<RateControl>(rate.gameObject);
        rate.rateController.data = settings.ebData;
        rate.ratePanel = Add<RateStarsPanel>(UI(t, "Stars"));
        rate.ratePanel.selected = new Sprite("StarOn");
        rate.ratePanel.disabled = new Sprite("StarOff");
        // The five stars are named Star1 to Star5, which keeps every button name unique.
        for (int i = 0; i < 5; i++)
            rate.ratePanel.stars[i] = AddButton(rate.ratePanel.transform, "Star" + (i + 1));
        GameObject thanks = Say(t, "Thanks", "thanks").gameObject;
        // The lambda reaches rate.rateController when the button is clicked; the controller was
        // set above.
        Button store = AddButton(t, "RateStore", () => rate.rateController.Rate());
        rate.unratedObjects = new[] { rate.ratePanel.gameObject };
        // The star panel belongs to the unrated state, and the thanks text and store button belong
        // to the rated state.
        rate.ratedObjects = new[] { thanks, store.gameObject };
    }

    static void BuildDebugLevelsScreen(Transform parent, UIScreenController controller)
    {
        DebugLevelsScreen debug = Screen<DebugLevelsScreen>(parent, "DebugLevelsScreen", false, "Show");
        Transform t = debug.transform;
        Backdrop(t, "Backdrop");
        // The four messages are fetched as phrase objects by key.
        debug.selectedLevel = Frase("selected_level");
        debug.levelNotSelected = Frase("level_not_selected");
        debug.totalLevels = Frase("total_levels");
        debug.errorMessage = Frase("wrong_level");
        debug.speedScrollPanel = UI(t, "SpeedPanel");
        debug.scrollSpeed = Add<Slider>(UI(debug.speedScrollPanel.transform, "SpeedSlider"));
        // The player speed is scaled by 1/50. For example, a speed of 25 gives a slider value of
        // 0.5.
        debug.scrollSpeed.value = settings.data.player.speed / 50f;
        debug.playerSpeed = Label(debug.speedScrollPanel.transform, "PlayerSpeed");
        debug.selectedlevelPanel = UI(t, "SelectedPanel");
        debug.selectedLevelLabel = Label(debug.selectedlevelPanel.transform, "SelectedLevel");
        debug.totalLevelsPanel = UI(t, "TotalPanel");
        debug.totalLevelsLabel = Label(debug.totalLevelsPanel.transform, "TotalLevels");
        debug.inputLevesPanel = UI(t, "InputPanel");
        debug.input = Add<InputField>(UI(debug.inputLevesPanel.transform, "LevelInput"));
        debug.selectLevelPanel = UI(t, "SelectPanel");
        AddButton(debug.selectLevelPanel.transform, "Select", debug.SelectLevel);
        AddButton(debug.selectLevelPanel.transform, "DebugNext", debug.SelectNextLevel);
        debug.closePanel = UI(t, "ClosePanel");
        // Close calls back into the controller's ToMainFromDebug rather than into the screen.
        AddButton(debug.closePanel.transform, "CloseDebug", controller.ToMainFromDebug);
        debug.toggle = Add<Toggle>(UI(t, "Immortal"));
        debug.errorLabel = Label(t, "Error");
    }

    static void BuildChallengeScreens(Transform parent, InputController input)
    {
        // The "Description" parameter is added alongside "Show", and the description panel starts
        // hidden.
        ChallengeListScreen list = Screen<ChallengeListScreen>(parent, "ChallengeListScreen", false, "Show", "Description");
        Transform t = list.transform;
        Backdrop(t, "Backdrop");
        list.challengesParent = UI(t, "List").transform;
        list.challengeTranslate = Frase("challenge");
        list.description = UI(t, "Description");
        list.description.SetActive(false);
        list.challengeHeader = Label(list.description.transform, "Header");
        list.challengeDescription = Label(list.description.transform, "DescriptionText");
        AddButton(list.description.transform, "PlayChallenge", list.PlayChallenge);
        AddButton(t, "CloseChallenges", list.CloseScreen);
        // The challenge item template has its Image and Button on the root, plus a number label
        // and a completion mark.
        GameObject item = UI(prefabs, "Challenge");
        list.prefabChallenge = Add<ChallengeButton>(item);
        list.prefabChallenge.background = Add<Image>(item);
        list.prefabChallenge.button = Add<Button>(item);
        list.prefabChallenge.label = Label(item.transform, "Number");
        list.prefabChallenge.completeMark = Label(item.transform, "Completed", "✓").gameObject;

        ChallengeGameScreen game = Screen<ChallengeGameScreen>(parent, "ChallengeGameScreen", false, "Show");
        t = game.transform;
        // The challenge game screen gets the same InputController that RotateController uses.
        game.input = input;
        game.tutorial = Say(t, "Tutorial", "tap_to_start").gameObject;
        // The timer and percent widgets each carry their Text on their own object.
        game.timeChallenge = Add<TimerController>(UI(t, "Timer"));
        game.timeChallenge.label = Add<Text>(game.timeChallenge.gameObject);
        game.defaultChallenge = Add<DefaultChallengeUIController>(UI(t, "Percent"));
        game.defaultChallenge.label = Add<Text>(game.defaultChallenge.gameObject);
        game.completeScreen = Say(t, "Complete", "challenge_complete").gameObject;
    }

    // A sound on/off button: sounds only, or sounds and music (ClickAll).
    static void SoundButton(Transform parent, string name, bool all)
    {
        Button button = AddButton(parent, name);
        SoundButtonController icon = Add<SoundButtonController>(button.gameObject);
        icon.on = new Sprite("SoundOn");
        icon.off = new Sprite("SoundOff");
        icon.jointSprites = new[] { button.image };
        // The conditional needs a common type, and method groups have none, so one side is cast to
        // UnityAction.
        button.onClick.AddListener(all ? (UnityAction)icon.ClickAll : icon.Click);
    }

    /// <summary>
    /// Builds a new group from the texts and images of each screen passed in. Passing true includes
    /// inactive children, which covers the screens that start hidden.
    /// </summary>
    static UiParts Parts(params Component[] screens)
    {
        UiParts parts = new UiParts();
        foreach (Component screen in screens) {
            parts.texts.AddRange(screen.GetComponentsInChildren<Text>(true));
            // The music icon's colour is its own controller's.
            foreach (Image image in screen.GetComponentsInChildren<Image>(true))
                if (image.GetComponent<MusicButtonController>() == null)
                    parts.images.Add(image);
        }
        return parts;
    }

    // ---- UI helpers ----

    // A screen: a UI object with an Animator whose bool parameters the screen's script reads (the first is "shown").
    static T Screen<T>(Transform parent, string name, bool shown, params string[] parameters) where T : AbstractScreen
    {
        GameObject go = UI(parent, name);
        Animator animator = Add<Animator>(go);
        foreach (string parameter in parameters)
            animator.AddParameter(parameter, AnimatorControllerParameterType.Bool);
        // A screen that is shown but has no parameters gets no bool set. The coins screen and the
        // shop are examples.
        if (shown && parameters.Length > 0)
            animator.SetBool(parameters[0], true);
        // The object's own active flag reflects shown, but its root is still inactive, so adding T
        // below does not wake it yet.
        go.SetActive(shown);
        return Add<T>(go);
    }

    static GameObject UI(Transform parent, string name)
    {
        // Every UI object gets a RectTransform and keeps its local values under the parent.
        GameObject go = new GameObject(name, typeof(RectTransform));
        go.transform.SetParent(parent, false);
        return go;
    }

    static Text Label(Transform parent, string name, string text = "")
    {
        Text label = Add<Text>(UI(parent, name));
        // The text defaults to an empty string unless a caller passes one, such as "0" or "✓".
        label.text = text;
        return label;
    }

    // A text whose phrase follows the language (LocalizedTextController).
    static Text Say(Transform parent, string name, string key)
    {
        Text label = Label(parent, name);
        // The controller is given the phrase database, the key and the Text it writes to, all on
        // the label's own object.
        LocalizedTextController localized = Add<LocalizedTextController>(label.gameObject);
        localized.database = GameContent.Frases;
        localized.key = key;
        localized.txt = label;
        return label;
    }

    static Image Picture(Transform parent, string name)
    {
        // Returns the Image, not the object, so callers can store it or reach its transform.
        return Add<Image>(UI(parent, name));
    }

    // A picture over the whole screen (UI positions are screen pixels): a press there lands on UI, not on the game.
    static Image Backdrop(Transform parent, string name)
    {
        Image image = Picture(parent, name);
        // The full name is needed because the Screen<T> method in this class hides the type name.
        // For a 1080 by 1920 screen, the centre is set to (540, 960).
        image.rectTransform.position = new Vector3(UnityEngine.Screen.width / 2f, UnityEngine.Screen.height / 2f, 0);
        // The size equals the screen size read at build time.
        image.rectTransform.sizeDelta = new Vector2(UnityEngine.Screen.width, UnityEngine.Screen.height);
        return image;
    }

    static Button AddButton(Transform parent, string name, UnityAction click = null)
    {
        GameObject go = UI(parent, name);
        // Each button object carries an Image next to its Button.
        Add<Image>(go);
        Button button = Add<Button>(go);
        // The listener is attached only when a callback is passed; otherwise the button is
        // returned with no listener.
        if (click != null)
            button.onClick.AddListener(click);
        return button;
    }
}
