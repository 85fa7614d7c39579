using UnityEngine;

/// <summary>
/// A vp_EventHandler. Each public vp_Value, vp_Activity and vp_Message field is an event slot,
/// bound by name to matching OnValue_, OnStart_, OnStop_ or OnMessage_ members on registered
/// listeners. For example, CurrentLevelNumber pairs with OnValue_CurrentLevelNumber in
/// GameInfinityController, and CircleComplete pairs with OnStop_CircleComplete. Renaming a field or
/// its handler breaks that pairing without any compile error, so both sides must change together. A
/// value field with no registered OnValue_ provider has nothing behind its Get or Set. The getters
/// used here read their data from the listener classes: GameControllerData for the session state
/// and GameInfinityController for level numbers and circle counts. Fields marked SerializeField are
/// also shown in the inspector; that attribute does not affect the binding.
/// </summary>
public class GameEventHandler : vp_EventHandler {

    /// <summary>
    /// Mode of game (Challenge, TimeChallenge, Infinity)
    /// </summary>
    public vp_Value<GameMode> Mode;

    /// <summary>
    /// Текущее состояние игры
    /// </summary>
    [SerializeField]
    public vp_Value<GameState> State;

    /// <summary>
    /// Назавние текущего экрана
    /// </summary>
    [SerializeField]
    public vp_Value<string> CurrentScreen;

    /// <summary>
    /// Current game session count
    /// </summary>
    [SerializeField]
    public vp_Value<int> CurrentSession;

    #region Игроки

    /// <summary>
    /// Количество очков текущей игровой сессии
    /// </summary>
    public vp_Value<int> Score;

    /// <summary>
    /// Сколько раз сматывался за игровую сессию
    /// </summary>
    public vp_Value<int> DeathCount;

    /// <summary>
    /// Continue usage count on session
    /// </summary>
    [SerializeField]
    public vp_Value<int> ContinueUsedOnSession;

    /// <summary>
    /// Лучший результат за игровую сессию
    /// </summary>
    public vp_Value<int> BestScore;

    /// <summary>
    /// Бьет ли игрок свой лучший результат - игровая сессия
    /// </summary>
    public vp_Value<int> BeatBestScore;

    /// <summary>
    /// Only for anouncer sounds
    /// </summary>
    public vp_Value<bool> BestScoreShowed;

    /// <summary>
    /// Количество монет у игрока
    /// </summary>
    public vp_Value<int> Coins;

    /// <summary>
    /// Количество монет на уровне
    /// </summary>
    public vp_Value<int> CoinsOnLevel;

    #endregion

    /// <summary>
    /// Номер текущего уровня
    /// </summary>
    [SerializeField]
    public vp_Value<int> CurrentLevelNumber;

    /// <summary>
    /// Attempts on this level
    /// </summary>
    [SerializeField]
    public vp_Value<int> AttemptsOnLevel;

    /// <summary>
    /// Count of use coninues on this level
    /// </summary>
    [SerializeField]
    public vp_Value<int> ContinuesOnLevel;

    /// <summary>
    /// Level generate info
    /// </summary>
    [SerializeField]
    public vp_Value<string> GeneratedLevelInfo;

    /// <summary>
    /// Last finished element - element for death
    /// </summary>
    [SerializeField]
    public vp_Value<string> LastElementKiller;

    /// <summary>
    /// Коэффициент замедления времени
    /// </summary>
    [SerializeField]
    public vp_Value<float> SlowCoff;

    /// <summary>
    /// Количество созданных элементов в этом уровне
    /// </summary>
    public vp_Value<int> CurrentLevelElementsCount;

    /// <summary>
    /// Количество пройденных лвлов подряд
    /// </summary>
    public vp_Value<int> CountCompletedLevelsInRow;

    /// <summary>
    /// Количество секунд, которе осталось до следующего уровня
    /// </summary>
    public vp_Value<int> ChallengeSeconds;

    /// <summary>
    /// Щит использован на уровне
    /// </summary>
    public vp_Value<bool> ShieldUsedOnLevel;

    /// <summary>
    /// Current palette
    /// </summary>
    public vp_Value<Palette> CurrentPalette;

    /// <summary>
    /// Game respawn point
    /// </summary>
    public vp_Value<Vector3> RespawnPoint;

    #region Actions

    //--Общие настройки режима игры

    /// <summary>
    /// Установка режима игры
    /// </summary>
    public vp_Activity SetMode;

    /// <summary>
    /// Подготовка уровня
    /// </summary>
    public vp_Activity PrepareGame;

    /// <summary>
    /// Подготовка испытания
    /// </summary>
    public vp_Activity PrepareChallenge;

    /// <summary>
    /// Запуск игры
    /// </summary>
    public vp_Activity StartGame;

    /// <summary>
    /// Перезапуск уровня
    /// </summary>
    public vp_Activity RestartGame;

    /// <summary>
    /// Continue level (from current position)
    /// </summary>
    public vp_Activity ContinueGame;

    /// <summary>
    /// Установка текущего состояния игры
    /// </summary>
    public vp_Activity SetState;   

    /// <summary>
    /// Запуск таймера до следующего уровня
    /// </summary>
    public vp_Activity LevelTimer;

    /// <summary>
    /// Установка/снятие с паузы активити игрового таймера
    /// </summary>
    public vp_Message<bool> TimerPause;

    /// <summary>
    /// Абсолютное(общее) время, затраченное на уровне
    /// </summary>
    public vp_Value<float> LevelTime;

    /// <summary>
    /// Сдвиг координаты X начала уровнях (красные линии и кнопка "+" - инфа)
    /// </summary>
    public vp_Value<float> PrefabModeLevelStartPos;
    /// <summary>
    /// Pairs with PrefabModeLevelStartPos. It is backed by OnValue_PrefabModeLevelFinishPos in
    /// GameControllerData and holds the position of the level's last element in prefab mode.
    /// </summary>
    public vp_Value<float> PrefabModeLevelFinishPos;

    // Обновление перепоказ данныхф о дистанции
    public vp_Message UpdateDistance;

    //--Общие настройки уровня

    /// <summary>
    /// Количество созданных элементов префаб игры
    /// </summary>
    public vp_Value<int> CountPrefabElementsOnLevel;

    /// <summary>
    /// Количество успешно завершенных элементов в префаб игре
    /// </summary>
    public vp_Value<int> CountCompletedPrefabElements;

    /// <summary>
    /// Плафторма успешно завершена - переход к следующему
    /// </summary>
    public vp_Activity PrefabElementComplete;
    /// <summary>
    /// Уровень успешно завершен - переход к следующему
    /// </summary>
    public vp_Activity PrefabLevelComplete;
    /// <summary>
    /// Испытания успешно завершены (конец игры)
    /// </summary>
    public vp_Activity PrefabChallengeComplete;

    #endregion

    //----Настройки бесконечных уровней
    #region Настройки бесконечных уровней

    /// <summary>
    /// Дистанция между кругами
    /// </summary>
    public vp_Value<float> CirclesDistance;

    /// <summary>
    /// Количество пройденных кругов
    /// </summary>
    public vp_Value<int> CountCompletedCircles;

    /// <summary>
    /// Количетсво созданных платформ
    /// </summary>
    public vp_Value<int> CountCreatedElements;

    /// <summary>
    /// Score to v successfular complete
    /// </summary>
    public vp_Value<int> ScoreForCircle;

    /// <summary>
    /// Количество кругов, которые необходимо создать для прохождения текущего уровня
    /// </summary>
    public vp_Value<int> CurrentLevelCirclesCount;

    /// <summary>
    /// Количество созданных кругов с замедлением
    /// </summary>
    public vp_Value<int> SlowMotionCreatedCount;

    /// <summary>
    /// Текущее задание, заданное на ограниченных уровнях
    /// </summary>
    public vp_Value<Challenge> CurrentCircleChallenge;  

    /// <summary>
    /// Last completed circle
    /// </summary>
    public vp_Value<CircleController> CompletedCircle;  

    /// <summary>
    /// Круг успешно завершен - переход к следующему
    /// </summary>
    public vp_Activity CircleComplete;

    /// <summary>
    /// Меняется последний элемент - элемент синхронизации
    /// </summary>
    public vp_Activity CircleElementComplete;  

    /// <summary>
    /// Уровень успешно завершен - переход к следующему
    /// </summary>
    public vp_Activity CircleLevelComplete;

    /// <summary>
    /// Испытания успешно завершены (конец игры)
    /// </summary>
    public vp_Activity CircleChallengeComplete;

    /// <summary>
    /// Circle comlete message (for infinity mode)
    /// </summary>
    public vp_Message CircleCompleteMessage;

    //----Бонусы

    /// <summary>
    /// Устанавливает коэффициент замедления времени во всей игре
    /// </summary>
    public vp_Message<float> SetSlowCoff;

    /// <summary>
    /// событие увеличения очков игрока
    /// </summary>
    public vp_Message<int> AddScore;

    /// <summary>
    /// Количество очков всех игроков - событие
    /// </summary>
    public vp_Message<int> UpdateScore;

    /// <summary>
    /// Update best score message
    /// </summary>
    public vp_Message<int> UpdateBestScore;

    /// <summary>
    /// Изменение количества монет
    /// </summary>
    public vp_Message SetCoins;

    /// <summary>
    /// Активити времени до конца испытаний
    /// </summary>
    public vp_Message<int> ChallengeSecondsUpdate;

    
    #endregion

    //-----------------------------------
    //   Эффекты игры
    //-----------------------------------
    #region Эффкты игры
    
    /// <summary>
    /// Конец уровня эффект. Message - параметр возможности выхода - останавливает анимацию эффекта
    /// </summary>
    public vp_Value<bool> EndLevelEffect;
    /// <summary>
    /// The message that ends the end-level effect's animation. It is kept separate from the
    /// EndLevelEffect value, so stopping the animation does not have to change that value.
    /// </summary>
    public vp_Message StopEndLevelEffect;

    /// <summary>
    /// Бустер эффект. Message - параметр возможности выхода - останавливает анимацию эффекта
    /// </summary>
    public vp_Value<bool> BoostEffect;
    /// <summary>
    /// The same pairing as the end-level effect: the value starts the boost effect and this message
    /// stops its animation.
    /// </summary>
    public vp_Message StopBoostEffect;

    #endregion

    /// <summary>
    /// Инициализация
    /// </summary>
    protected override void Awake() {
        // Keep the base call. The base handler does its own setup in Awake, and overriding without
        // it would skip that setup.
        base.Awake();
    }
}
