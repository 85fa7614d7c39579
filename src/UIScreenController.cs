/*
 * Drives the main menu and sequences screen changes for a level mode and an endless mode. Init
 * wires each menu button to play the button sound and then open a screen or call a service or
 * purchase singleton, and it hides the buttons of features that are switched off. Most game-flow
 * overrides follow one pattern: show HideScreen to cover the view, change game state and swap
 * screens after a configured delay through WaitAndStart, then hide the cover after a later delay.
 * Each delay is a separate timer started when the method is called, so the inspector values decide
 * the order of the steps.
 */
using DefaultUtility;
using UnityEngine;
using UnityEngine.UI;
using CustomService;
using CalroRex.Analytics;

public class UIScreenController : AbstractUIScreenController, IScreen
{

	[Space]
	public float continueLevelDelay = 0.5f;
	public float startContinueTimerDelay = 0.8f;
	[Header("Debug Levels")]
	public float debugLevelsDebugScreen = 0.3f;
	[Header("Level Complete")]
	public float levelCompleteShowDelay = 0.3f;
	public float levelCompleteHideDelay = 0.3f;
	public float shieldMainScreenShowDealy = 0.3f;
	public float startHideMaineScreen;
	public float startShowGameScreen;
	[Space]
	public float startHideGameScreen;
	public float gameFailScreenShowDelay;
	[Space]
	public float hideScreenRestartLevelDelay;
	public float restartLevelDelay;
	public float showRestartedGameDelay;
	[Header("Get shield")]
	public float shieldHideDelay;
	[Space]
	public float challengeShowDelay = 0.3f;
	public float challengeCompleteShowDelay = 1.0f;
	public float challengeCompleteHideDelay = 0.5f;
	public float setModeDelay = 0.5f;
	[Header("Buttons main screen")]
	public HorizontalLayoutGroup buttonsGroup;
	public bool hasPurchases;
	public bool hasShop;
	public bool hasChallenges;
	public Button shopButton;
	public Button challengesButton;


	public Button topButton;
	public Button gpgsLoginButton;
	public Button gpgsLogoutButton;

	public Button settingsButton;
	[Header("GameMode button")]
	public Button gameModeButton;
	public Image gameModeImage;
	public Sprite infinityMode;
	public Sprite levelMode;

	[Space]
	public Button infoButton;
	public Button shareButton;
	[Header("For debug")]
	public Button debugAttemptsInfoButton;
	public Button debuglevelsButton;
	public Button nextDebugLevelButton;
	public Button debugImmortalityButton;
	public Button debugLevelNumberButton;
	public Text debugLevelNumber;

	public Button noAdsButton;
	public Button restoreButton;
	public override void Init()
	{
		base.Init();
		InitButtons();

		DailyVisit.GetNumberDaysVisited(this);
	}

	protected void InitButtons()
	{
		// Counts the hidden items in the main button row; a hidden shop button, a hidden
		// challenges button or the hidden debug group each add 1, and the total is scaled below.
		float spacing = 0;

		shopButton.onClick.AddListener(() =>
		{
			SoundManager.PlaySound("Button");
			Show<ShopScreen>();
		});

		challengesButton.onClick.AddListener(() =>
		{
			SoundManager.PlaySound("Button");
		});

		// Shows the current debug level before any debug button is used.
		UpdateSelectedDebugLevel();

		debuglevelsButton.onClick.AddListener(() =>
		{
			Show<DebugLevelsScreen>();
			SoundManager.PlaySound("Button");
		});

		nextDebugLevelButton.onClick.AddListener(() =>
		{
			NextDebugLevel();
			SoundManager.PlaySound("Button");
		});

		// Tapping the number label advances the level exactly as the next button does.
		debugLevelNumberButton.onClick.AddListener(() =>
		{
			NextDebugLevel();
			SoundManager.PlaySound("Button");
		});

		// The label shows X while immortality is on and is blank otherwise; it is set here and
		// refreshed on each toggle.
		debugImmortalityButton.GetComponentInChildren<Text>().text = GameSettings.Data.debug.immortality ? "X" : "";
		debugImmortalityButton.onClick.AddListener(() =>
		{
			GameSettings.Data.debug.immortality = !GameSettings.Data.debug.immortality;
			debugImmortalityButton.GetComponentInChildren<Text>().text = GameSettings.Data.debug.immortality ? "X" : "";
			SoundManager.PlaySound("Button");
		});


		topButton.onClick.AddListener(() =>
		{
			Singletone<ServiceController>.Instance.ShowTop();
			SoundManager.PlaySound("Button");
		});

		settingsButton.onClick.AddListener(() =>
		{
			// Flips the settings state of the main screen on each tap.
			GetScreen<MainScreen>().Settings = !GetScreen<MainScreen>().Settings;
			SoundManager.PlaySound("Button");
		});

		infoButton.onClick.AddListener(() =>
		{
			Show<InfoScreen>();
			SoundManager.PlaySound("Button");
		});


		shareButton.onClick.AddListener(() =>
		{

			Singletone<ServiceController>.Instance.Share();
			SoundManager.PlaySound("Button");
		});

		gpgsLoginButton.onClick.AddListener(() =>
		{
			SoundManager.PlaySound("Button");
			Singletone<ServiceController>.Instance.Login();
		});

		gpgsLogoutButton.onClick.AddListener(() =>
		{
			SoundManager.PlaySound("Button");
			Singletone<ServiceController>.Instance.Logout();
		});

		noAdsButton.onClick.AddListener(() =>
		{
			SoundManager.PlaySound("Button");
			Singletone<Purchaser>.Instance.BuyNoAds();
		});

		restoreButton.onClick.AddListener(() =>
		{
			SoundManager.PlaySound("Button");
			Singletone<Purchaser>.Instance.RestorePurchases();
		});

		gpgsLoginButton.gameObject.SetActive(true);
		gpgsLogoutButton.gameObject.SetActive(false);


		if (!hasPurchases)
		{
			restoreButton.gameObject.SetActive(false);
			noAdsButton.gameObject.SetActive(false);
		}

		if (!hasShop)
		{
			shopButton.gameObject.SetActive(false);
			spacing += 1;
		}

		if (!hasChallenges)
		{
			challengesButton.gameObject.SetActive(false);
			spacing += 1;
		}

		// Debug level buttons are hidden when debug levels are disabled or the list is empty.
		if (!GameSettings.Data.levelParts.debugEnable || GameSettings.Data.levelParts.debugLevels.Count == 0)
		{
			debuglevelsButton.gameObject.SetActive(false);
			nextDebugLevelButton.gameObject.SetActive(false);
			debugImmortalityButton.gameObject.SetActive(false);
			debugLevelNumberButton.gameObject.SetActive(false);
			spacing += 1;
		}

		// Runs after the block above, so debugUI alone decides the final state of the debug levels
		// button.
		debuglevelsButton.gameObject.SetActive(GameSettings.Data.debug.debugUI);
		debugAttemptsInfoButton.gameObject.SetActive(GameSettings.Data.debug.debugUI);
		// Adds half the shop button width per hidden item; with shop and challenges hidden and a
		// 200-wide button, that is 2 × 100 = 200. The width is read even when the shop button is
		// inactive.
		spacing *= shopButton.GetComponent<RectTransform>().sizeDelta.x / 2;
		buttonsGroup.spacing = spacing;

		UpdateModeButton();
		gameModeButton.onClick.AddListener(ButtonSetMode);
	}

	protected void ButtonSetMode()
	{
		SoundManager.PlaySound("Button");
		// Toggles between the two modes: Infinity becomes Level, and any other mode becomes
		// Infinity.
		GameMode newMode = GameSettings.Game.Mode.Get();
		if (newMode == GameMode.Infinity)
			newMode = GameMode.Level;
		else
			newMode = GameMode.Infinity;

		Show<HideScreen>();

		// The mode changes under the cover after setModeDelay, and the game screen is shown again
		// and the icon refreshed in the same step.
		this.WaitAndStart(setModeDelay, () =>
		{
			GameSettings.Game.Mode.Set(newMode);
			Show<GameScreen>();
			Hide<HideScreen>();

			UpdateModeButton();
		});
	}

	protected void UpdateModeButton()
	{
		GameMode updatedMode = GameMode.Level;
		// Falls back to Level when the game settings or the mode are not yet set, so the icon
		// still gets a sprite.
		if (GameSettings.Game == null)
			Debug.Log("GameSettings.Game not initialized");
		else if (GameSettings.Game.Mode == null)
			Debug.Log("GameSettings.Game.Mode not initialized");
		else
			updatedMode = GameSettings.Game.Mode.Get();

		// The icon shows the mode that a tap switches to, so in Infinity it shows the level
		// sprite.
		if (updatedMode == GameMode.Infinity)
			gameModeImage.sprite = levelMode;
		else
			gameModeImage.sprite = infinityMode;
	}

	/*****   CALLBACK   ******/

	#region CALLBACK functions

	public void Show()
	{
		Show<MainScreen>();
		Show<GameScreen>();
		Show<CoinsScreen>();
	}

	public void Hide()
	{

	}

	public override void StartGame()
	{
		Debug.Log(StyledText.SetColor("Attempt start game", Color.red));

		// Ignores the call while a game is already Started, so repeated taps start only one game.
		if (GameSettings.Game.State.Get() != GameState.Started)
		{
			Debug.Log(StyledText.SetColor("Start game", Color.red));

			base.StartGame();
			GameSettings.Game.StartGame.Start(0);

			// Hiding the main screen and showing the game screen run on separate timers, so either
			// one may happen first.
			this.WaitAndStart(startHideMaineScreen, () =>
			{
				Hide<MainScreen>();
			});

			this.WaitAndStart(startShowGameScreen, () =>
			{
				Show<GameScreen>();
			});
		}
	}

	public override void RestartGame()
	{
		this.WaitAndStart(hideScreenRestartLevelDelay, () =>
		{
			Show<HideScreen>();
		});

		this.WaitAndStart(restartLevelDelay, () =>
		{
			GameSettings.Player.transform.rotation = Quaternion.Euler(Vector3.zero);

			GameSettings.Game.RestartGame.Start(0);
			Hide<GameFailScreen>();

			// Offers the shield screen instead of the main screen when attempts on this level
			// reach the threshold, the player has no shield and some way to get one is available;
			// with a threshold of 3, this happens from the third attempt on.
			if (GameSettings.Game.AttemptsOnLevel.Get() >= GameSettings.Data.bonuces.shield.attemptsForReceive
				&& !GameSettings.Player.Shield.Get()
				&& Singletone<AbstractOpenObjectMethods>.Instance.AvailableGetType(GameSettings.Data.bonuces.shield.settingsGetMethod) != GetObjectType.None)
				Show<ShieldScreen>();
			else
				Show<MainScreen>();
		});

		this.WaitAndStart(showRestartedGameDelay, () =>
		 {
			 Hide<HideScreen>();
			 // Only endless mode refreshes colors on restart.
			 if (GameSettings.Game.Mode.Get() == GameMode.Infinity)
				 Singletone<GlobalColorController>.Instance.UpdateColor();
		 });

	}

	public override void ContinueGame()
	{
		// Covers the view at once, resumes and uncovers at continueLevelDelay, then starts the
		// continue step of the game screen at startContinueTimerDelay; with the defaults that is
		// 0, 0.5 and 0.8 seconds.
		this.WaitAndStart(0, () =>
		{
			Show<HideScreen>();
		});

		this.WaitAndStart(continueLevelDelay, () =>
		{
			GameSettings.Game.ContinueGame.Start(0);
			Hide<GameFailScreen>();
			Hide<HideScreen>();
		});

		this.WaitAndStart(startContinueTimerDelay, () =>
		{
			GetScreen<GameScreen>().ContinueGame();
		});
	}

	public override void ShowLevelComplete()
	{
		this.WaitAndStart(0, () =>
		{
			Hide<GameScreen>();
			GameSettings.Game.EndLevelEffect.Set(true);
		});
		this.WaitAndStart(levelCompleteShowDelay, () =>
		 {
			 Show<LevelCompleteScreen>();
			 // Rate-us appears on top of the complete screen only on the configured level, or
			 // every time when the debug flag is set.
			 if ((GameSettings.Game.CurrentLevelNumber.Get() == GameSettings.Data.gameplay.rateUsOnLevel)
				|| GameSettings.Data.debug.alwaysRateUs)
				 Show<RateUsScreen>();
		 });

	}

	public override void HideLevelComplete()
	{
		this.WaitAndStart(0, () =>
		{
			Show<HideScreen>();
			// Colors change here, while the view is covered, only when the platform set mode is
			// OnEndLevel.
			if (GameSettings.Data.ui.setMode == UISetPlatformSetMode.OnEndLevel)
				Singletone<GlobalColorController>.Instance.UpdateColor();
			GameSettings.Game.BoostEffect.Set(false);
			GameSettings.Game.StopEndLevelEffect.Send();
		});

		this.WaitAndStart(levelCompleteHideDelay, () =>
		{
			// The next game is prepared before the screens swap back to the menu, all within the
			// same covered step.
			GameSettings.Game.PrepareGame.Start(0);

			Hide<LevelCompleteScreen>();
			Show<MainScreen>();
			Show<GameScreen>();
			Hide<HideScreen>();
		});
	}

	public override void ShowLevelFail()
	{
		// When a continue is available, the fail screen is shown after gameFailScreenShowDelay;
		// otherwise the level restarts at once.
		if (CanShowContinue)
		{
			this.WaitAndStart(gameFailScreenShowDelay, () =>
			{
				Show<GameFailScreen>();
			});
		}
		else
		{
			// Shows an interstitial on every Nth death: with interFailFrequency 3, deaths 3, 6 and
			// 9 show one, and the restart follows whether or not it is shown.
			if (GameSettings.Game.DeathCount.Get() % GameSettings.Data.gameplay.interFailFrequency == 0)
				AdsController.Instance.ShowInterstitial(GameSettings.EBData.interstitialLevelFail);


			RestartGame();
		}
	}

	protected bool CanShowContinue
	{
		get
		{
			// Needs an available way to get a continue and fewer continues used this session than
			// ContinueOnGameCount; with a count of 1, only the first fail of a session offers one.
			if (Singletone<AbstractOpenObjectMethods>.Instance.AvailableGetType(GameSettings.Data.gameplay.continueSettings) != GetObjectType.None
					 && GameSettings.Game.ContinueUsedOnSession.Get() < GameSettings.Data.gameplay.ContinueOnGameCount)
				return true;
			return false;
		}
	}

	public override void StartChallenge()
	{
		// Starts the game state and the challenge screen at once, with no cover and no delay.
		GameSettings.Game.StartGame.Start(0);
		GetScreen<ChallengeGameScreen>().StartChallenge();
	}

	public override void OpenChallenges()
	{
		this.WaitAndStart(0, () =>
		{
			Hide<MainScreen>();
			Hide<GameScreen>();
			Show<ChallengeListScreen>();
		});
	}

	public override void CloseChallengesToMain()
	{
		this.WaitAndStart(0, () =>
		{
			Hide<ChallengeListScreen>();
			Show<MainScreen>();
			Show<GameScreen>();
		});
	}

	public override void ShowChallengeScreen()
	{
		this.WaitAndStart(0, () =>
		{
			Show<HideScreen>();
		});

		// Screens swap at half of challengeShowDelay, midway through the cover; the default 0.3
		// gives 0.15 s to the swap and 0.3 s to the uncover.
		this.WaitAndStart(challengeShowDelay / 2, () =>
		{
			GameSettings.Game.PrepareChallenge.Start(0);
			Hide<ChallengeListScreen>();
			Show<ChallengeGameScreen>();
		});

		this.WaitAndStart(challengeShowDelay, () =>
		{
			Hide<HideScreen>();
		});
	}

	public override void ChallengeFail()
	{
		this.WaitAndStart(0, () =>
		{
			Show<HideScreen>();
		});

		// Uses the same timing as opening a challenge, but restarts the game and returns to the
		// list.
		this.WaitAndStart(challengeShowDelay / 2, () =>
		{
			GameSettings.Game.RestartGame.Start(0);
			Show<ChallengeListScreen>();
			Hide<ChallengeGameScreen>();
		});

		this.WaitAndStart(challengeShowDelay, () =>
		{
			Hide<HideScreen>();
		});
	}

	public override void ChallengeComplete()
	{
		// The challenge screen shows its completion first; with the defaults, the cover comes at
		// 1.0 s, the list returns at 1.25 s and the cover lifts at 1.5 s.
		GetScreen<ChallengeGameScreen>().ChallengeComplete();

		this.WaitAndStart(challengeCompleteShowDelay, () =>
		{
			Show<HideScreen>();
		});

		this.WaitAndStart(challengeCompleteShowDelay + challengeCompleteHideDelay / 2, () =>
		{
			GameSettings.Game.RestartGame.Start(0);
			Show<ChallengeListScreen>();
			Hide<ChallengeGameScreen>();
		});

		this.WaitAndStart(challengeCompleteShowDelay + challengeCompleteHideDelay, () =>
		{
			Hide<HideScreen>();
		});
	}

	public void CancelGetShield()
	{
		// Cancelling and accepting both return to the main screen in the same way.
		ToMainFromShield();
	}

	public void GetShield()
	{
		ToMainFromShield();
	}

	protected void ToMainFromShield()
	{
		// The two delays run independently, so shieldHideDelay and shieldMainScreenShowDealy
		// decide whether the shield screen goes away before the main screen appears.
		this.WaitAndStart(shieldHideDelay, () =>
		{
			GetScreen<ShieldScreen>().Hide();
		});

		this.WaitAndStart(shieldMainScreenShowDealy, () =>
		{
			GetScreen<MainScreen>().Show();
		});
	}

	public void ToMainFromDebug()
	{
		this.WaitAndStart(0, () =>
		{
			GetScreen<DebugLevelsScreen>().Hide();
			GetScreen<HideScreen>().Show();
		});

		this.WaitAndStart(debugLevelsDebugScreen, () =>
		{
			UpdateSelectedDebugLevel();
			GetScreen<HideScreen>().Hide();
		});
	}

	public void NextDebugLevel()
	{
		this.WaitAndStart(0, () =>
		 {
			 // The next level is selected at once under the cover; the label updates when the
			 // cover lifts after debugLevelsDebugScreen.
			 GetScreen<DebugLevelsScreen>().SelectNextLevel();

			 GetScreen<HideScreen>().Show();
		 });

		this.WaitAndStart(debugLevelsDebugScreen, () =>
		 {
			 UpdateSelectedDebugLevel();
			 GetScreen<HideScreen>().Hide();
		 });
	}

	protected void UpdateSelectedDebugLevel()
	{
		// DebugLevelNumber counts from 0 and the label counts from 1, so index 0 shows 1.
		debugLevelNumber.text = (GameSettings.Data.levelParts.DebugLevelNumber + 1).ToString();
	}

	public void SetCoinsColor(UiElementStyle style)
	{
		GetScreen<CoinsScreen>().SetCoinsColor(style);
	}

	public void CreateCoinMoveToScore(Vector3 modelPos)
	{
		GetScreen<CoinsScreen>().coinMoveToScoreController.CreateObject(modelPos);
	}

	#endregion

	#region ON MESSAGE functions

	protected void OnMessage_UpdateBestScore(int i)
	{
		// The int argument is not used; UpdateBestScore on the main screen is called with no
		// value.
		GetScreen<MainScreen>().UpdateBestScore();
	}

	#endregion

}
