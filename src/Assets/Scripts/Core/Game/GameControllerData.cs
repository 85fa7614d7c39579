using UnityEngine;

/// <summary>
/// Holds the backing data for game values. Mode, state and created counts live in the serializable
/// GameStateData. Other values sit in plain fields, or in storage objects keyed by a name string.
/// </summary>
public class GameControllerData : GameListener {
    /// <summary>
    /// Игровое состояние
    /// Хранятся данные для сохранения/информирования
    /// </summary>
    private GameStateData _state;


    //-------------------------------------------
    //  Сохращения для удобного доступа к данным
    protected Challenge currentCircleChallenge;
    protected Palette currentPalette;
    protected int challengeSeconds;
    protected int continueUsedOnSession;
    protected CircleController _completedCircle;

    /// <summary>
    /// Доступ к игровому состоянию. Если состояние не было инициализировано - создать объект и вернуть ссылку
    /// </summary>
    protected GameStateData stateData {
        // Created lazily on first access, so this getter never returns null, even before Reset or
        // Awake.
        get {
            if (_state == null) {
                _state = new GameStateData();
            }
            return _state;
        }
    }

    /// <summary>
    /// Инициализирование
    /// </summary>
    void Awake() {
        // The static storage objects are shared by every instance. Their Init calls run here,
        // before any OnValue_ getter reads them.
        LevelsPlayed.Init();
        ContinueUsageCount.Init();
        CurrentSession.Init();
    }

    /// <summary>
    /// Сброс состояния игры
    /// </summary>
    public virtual void Reset() {
        
    }
    

    //--------------------------------------------
    //  Значения, хранимые в данных
    protected string currentScreen = "loading";

    /// <summary>
    /// Mode of game
    /// </summary>
    protected GameMode OnValue_Mode {
        get { return stateData.mode; }
        set {
            // SetMode is started only on an actual change. Assigning the current mode again does
            // nothing.
            if (stateData.mode != value) {
                stateData.mode = value;
                GameSettings.Game.SetMode.Start();
            }
        }
    }

    /// <summary>
    /// State of game
    /// </summary>
    protected GameState OnValue_State {
        get { return stateData.state; }
        set {
            // Unlike Mode, the state is stored and SetState is started on every assignment, even
            // when the value is unchanged.
            stateData.state = value;
            GameSettings.Game.SetState.Start();
        }
    }

    protected string OnValue_CurrentScreen {
        get {
            return currentScreen;
        }

        set {
            // Only a real change is logged and stored, so repeated assignments of the same screen
            // make no log noise.
            if (value != currentScreen) {
                DevLogs.LogData(string.Format("Dev : set screen from {0} to {1}", currentScreen, value));
                currentScreen = value;
            }
        }
    }

    /// <summary>
    /// Расстояние между кругами
    /// </summary>
    protected float OnValue_CirclesDistance {
        get {
            // x is the upper distance and y the lower one. Level mode ignores them and uses the
            // current challenge's fixed distance.
            Vector2 range = GameSettings.Data.circles.maxMinCirclesRange;
            if (GameSettings.Game.Mode.Get() == GameMode.Level) {
                return GameSettings.Game.CurrentCircleChallenge.Get().distance;
            }

            // The distance shrinks by lvlStep per level and is clamped from below at range.y. With
            // range (10, 4) and lvlStep 0.5: level 6 gives 10 - 3 = 7, and level 20 gives max(0,
            // 4) = 4.
            return Mathf.Max(range.x - GameSettings.Data.circles.lvlStep * GameSettings.Game.CurrentLevelNumber.Get(), range.y);
        }
    }


    /// <summary>
    /// Сколько всего было создано элементов
    /// </summary>
    protected int OnValue_CountCreatedElements {
        get { return stateData.countCreatedElements; }
        set { stateData.countCreatedElements = value; }
    }

    /// <summary>
    /// Сколько всего было создано кругов
    /// </summary>
    protected int OnValue_CountCreatedCircles {
        get { return stateData.countCreatedCircles; }
        set { stateData.countCreatedCircles = value; }
    }

    /// <summary>
    /// Score for circle successfular complete
    /// </summary>
    protected int OnValue_ScoreForCircle {
        get {
            // With the event on, the score is 1 plus the player's DoubleScore value. A DoubleScore
            // of 2 gives 3 points per circle. With the event off it is always 1.
            if (GameSettings.Data.bonuces.doubleScore.enableDoubleScoreEvent) {
                return 1 + GameSettings.Player.DoubleScore.Get();
            }

            return 1;
        }
    }

    

    /// <summary>
    /// Коэффициент замедления времени
    /// </summary>
    float slowCoff = 1f;
    protected float OnValue_SlowCoff {
        get { return slowCoff; }
        set {
            // The coefficient is stored first, then broadcast with SetSlowCoff, so listeners and
            // this getter agree.
            slowCoff = value;
            GameSettings.Game.SetSlowCoff.Send(value);
        }
    }

    /// <summary>
    /// Сколько было создано на текущей игровой сессии кругов замедления
    /// </summary>
    protected int OnValue_SlowMotionCreatedCount {
        get { return stateData.SlowMotionCreatedCount; }
        set { stateData.SlowMotionCreatedCount = value; }
    }

    /// <summary>
    /// Current circle challenge
    /// </summary>
    protected Challenge OnValue_CurrentCircleChallenge {
        get { return currentCircleChallenge; }
        set {
            // The challenge must not be null, because its palette is read at once. Setting a
            // challenge also sets the palette, which recolours through OnValue_CurrentPalette.
            currentCircleChallenge = value;
            GameSettings.Game.CurrentPalette.Set(currentCircleChallenge.palette);
        }
    }

    /// <summary>
    /// Current palette
    /// </summary>
    protected Palette OnValue_CurrentPalette {
        get { return currentPalette; }
        set {
            currentPalette = value;
            // The recolour runs on every assignment, even if the same palette is set again.
            GlobalColorController.Instance.SetColor(currentPalette);
        }
    }

    /// <summary>
    /// Seconds to next level
    /// </summary>
    protected int OnValue_ChallengeSeconds {
        get {
            return challengeSeconds;
        }
        set {
            challengeSeconds = value;
            // Every assignment is broadcast, including repeats, so a timer can send the same
            // second twice without harm.
            GameSettings.Game.ChallengeSecondsUpdate.Send(challengeSeconds);
        }
    }

    /// <summary>
    /// Continue usage count on session
    /// </summary>
    protected int OnValue_ContinueUsedOnSession {
        get {
            return continueUsedOnSession;
        }

        set {
            continueUsedOnSession = value;
        }
    }

    /// <summary>
    /// Last completed circle
    /// </summary>
    protected CircleController OnValue_CompletedCircle {
        get { return _completedCircle; }
        set {
            _completedCircle = value;
        }
    }

    /// <summary>
    /// Attemps count on this level
    /// from sitting up successful entry to current attemps
    /// </summary>
    protected IntStorageData levelAttempts = new IntStorageData("AttemptsOnLevel");

    /// <summary>
    /// Backed by storage keyed "AttemptsOnLevel". The value lives in storage, not in the
    /// GameStateData.
    /// </summary>
    protected int OnValue_AttemptsOnLevel {
        get {
            return levelAttempts.Value;
        }
        set {
            levelAttempts.Value = value;
        }
    }

    /// <summary>
    /// Count of use coninues on this level
    /// </summary>
    protected IntStorageData ContinuesOnLevel = new IntStorageData("ContinuesOnLevel");

    protected int OnValue_ContinuesOnLevel {
        get {
            return ContinuesOnLevel.Value;
        }
        set {
            ContinuesOnLevel.Value = value;
        }
    }

    /// <summary>
    /// Count edibles coin on this level
    /// </summary>
    protected IntStorageData CoinsOnLevel = new IntStorageData("CoinsOnLevel");

    protected int OnValue_CoinsOnLevel {
        get {
            return CoinsOnLevel.Value;
        }
        set {
            CoinsOnLevel.Value = value;
        }
    }

    /// <summary>
    /// Count created elements on level
    /// </summary>
    protected IntStorageData CountPrefabElementsOnLevel = new IntStorageData("CountPrefabElementsOnLevel", 0, false);

    protected int OnValue_CountPrefabElementsOnLevel {
        get { return CountPrefabElementsOnLevel.Value; }
        set { CountPrefabElementsOnLevel.Value = value; }
    }

    /// <summary>
    /// Count completed created elements on level
    /// </summary>
    protected IntStorageData CountCompletedPrefabElements = new IntStorageData("CountCompletedPrefabElements", 0, false);

    protected int OnValue_CountCompletedPrefabElements {
        get { return CountCompletedPrefabElements.Value; }
        set { CountCompletedPrefabElements.Value = value; }
    }

    /// <summary>
    /// Offset point for start of current prefab level
    /// </summary>
    protected float PrefabModeLevelStartPos;

    protected float OnValue_PrefabModeLevelStartPos {
        get { return PrefabModeLevelStartPos; }
        set { PrefabModeLevelStartPos = value; }
    }

    /// <summary>
    /// Position of level last element in prefab mode
    /// </summary>
    protected float PrefabModeLevelFinishPos;

    protected float OnValue_PrefabModeLevelFinishPos {
        get { return PrefabModeLevelFinishPos; }
        set { PrefabModeLevelFinishPos = value; }
    }

    /// <summary>
    /// Levels played count (all of times)
    /// </summary>
    public static BoolStorageData LevelsPlayed = new BoolStorageData("LevelsPlayed", false);

    /// <summary>
    /// Continue uasge count by all time
    /// </summary>
    public static IntStorageData ContinueUsageCount = new IntStorageData("ContinueUsageCount", 0, true);

    /// <summary>
    /// Current game session count
    /// </summary>
    public static IntStorageData CurrentSession = new IntStorageData("CurrentSession", 0, true);
    /// <summary>
    /// CurrentSession is static, so every instance reads and writes the same stored counter.
    /// </summary>
    protected int OnValue_CurrentSession {
        get {
            return CurrentSession.Value;
        }

        set {
            CurrentSession.Value = value;
        }
    }

    /// <summary>
    /// Shield was used on level
    /// </summary>
    protected BoolStorageData ShieldUsedOnLevel = new BoolStorageData("ShieldUsedOnLevel", false);
    protected bool OnValue_ShieldUsedOnLevel {
        get { return ShieldUsedOnLevel.Value; }
        set { ShieldUsedOnLevel.Value = value; }
    }

    /// <summary>
    /// Level generate info
    /// </summary>
    protected string GeneratedLevelInfo;

    protected string OnValue_GeneratedLevelInfo {
        get {
            return GeneratedLevelInfo;
        }

        set {
            GeneratedLevelInfo = value;
        }
    }

    /// <summary>
    /// Last finish element - element for death trophey
    /// </summary>
    protected string LastElementKiller;
    protected string OnValue_LastElementKiller {
        get {
            return LastElementKiller;
        }

        set {
            LastElementKiller = value;
        }
    }
}

/// <summary>
/// Сохранение важных данных игры
/// </summary>
[System.Serializable]
public class GameStateData {
    /// <summary>
    /// Game mode
    /// </summary>
    public GameMode mode;

    /// <summary>
    /// Состояние игры
    /// </summary>
    public GameState state;

    /// <summary>
    /// Количество созданных элементов
    /// </summary>
    public int countCreatedElements;

    /// <summary>
    /// Количетсво созданных кругов
    /// </summary>
    public int countCreatedCircles;

    /// <summary>
    /// Количество созданных кругов с замедлением
    /// </summary>
    public int SlowMotionCreatedCount;
}
