/*
 * Runs the game flow through handlers named after GameSettings processes, most of which end by
 * calling Stop on their process. The SetState handler dispatches on GameState. Preparing resets
 * counters and builds the opening elements. Started sends first-attempt analytics, switches
 * screens and may start a challenge timer. GameFail pauses the timer and shows fail UI. GameOver
 * reports failure and zeroes the score. Two gameplay layouts are supported. Circles mode feeds
 * elements one at a time through elementsManager as circles complete. Prefabs mode generates a
 * whole level at once and counts completed elements. Infinity and challenge modes choose different
 * data and completion rules.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class GameController : GameListener
{
    public GameElementsManager elementsManager;
    public LevelPrefabGenerator prefabModeGenerator;

    /// <summary>
    /// Keeps the running timer coroutine so GameOver can stop it.
    /// </summary>
    protected IEnumerator challengeTimer;

    public int startElementsCount = 4;
    /// <summary>
    /// Cached prefab layout reused across attempts. It is cleared on prefab level completion and
    /// circle challenge completion to force a reload.
    /// </summary>
    private List<ElementPrefabController> level = new List<ElementPrefabController>();

    /// <summary>
    /// Clears per-run counters and resets only the generator of the active layout. It is called on
    /// entering Preparing and on restart.
    /// </summary>
    public virtual void Reset()
    {
        GameSettings.Game.SlowMotionCreatedCount.Set(0);
        GameSettings.Game.CountCompletedCircles.Set(0);
        GameSettings.Game.CountCompletedPrefabElements.Set(0);
        GameSettings.Game.CountCreatedElements.Set(0);
        GameSettings.Game.ContinueUsedOnSession.Set(0);
        GameSettings.Game.ShieldUsedOnLevel.Set(false);

        if (GameSettings.Data.gameplay.mode == GameplayMode.Circles)
        {
            elementsManager.Reset();
        }
        else
        {
            prefabModeGenerator.Reset();
        }
    }

    void Start()
    {
        // Starting PrepareGame leads its handler to set state Preparing.
        GameSettings.Game.PrepareGame.Start();
    }

    protected void OnStart_SetState()
    {
        if (GameSettings.Game.State.Get() == GameState.Preparing)
        {
            if (GameSettings.Game.Mode.Get() == GameMode.Infinity)
            {
                GameSettings.Game.CurrentScreen.Set("main");
            }
            else
            {
                GameSettings.Game.CurrentScreen.Set("main_challenge");
            }
            Reset();
            CreateStartElements();
            GameSettings.Player.Initiate.Start();
        }
        else if (GameSettings.Game.State.Get() == GameState.Started)
        {
            // Start analytics and the level timer fire only while AttemptsOnLevel reads 0. The
            // level is reported one-based: a stored 4 is sent as 5.
            if (GameSettings.Game.AttemptsOnLevel.Get() == 0)
            {
                int currLevel = GameSettings.Game.CurrentLevelNumber.Get() + 1;
                Analytics.LevelEvent(AnalyticsSystems.EventOptionGameAnalytic, ProgressionType.Start, currLevel, GameSettings.Game.Score.Get());

                Dictionary<string, object> eventValue = new Dictionary<string, object>()
                {
                    { "level", currLevel },
                    { "score", GameSettings.Game.Score.Get() }
                };

                UnityEngine.Analytics.Analytics.CustomEvent("level_start", eventValue);
                GameSettings.Game.LevelTimer.Start();
            }

            if (GameSettings.Game.Mode.Get() == GameMode.Infinity)
            {
                GameSettings.Game.CurrentScreen.Set("game");
            }
            else
            {
                GameSettings.Game.CurrentScreen.Set("game_challenge");
                // A countdown runs only for Circles challenges of LevelType.Time.
                if (GameSettings.Data.gameplay.mode == GameplayMode.Circles && GameSettings.Game.CurrentCircleChallenge.Get().type == LevelType.Time)
                    StartCoroutine(challengeTimer = ChallengeTimer(GameSettings.Game.CurrentCircleChallenge.Get().timeLength));
            }

            GameSettings.Game.TimerPause.Send(false);
        }
        else if (GameSettings.Game.State.Get() == GameState.GameFail)
        {
            GameSettings.Game.TimerPause.Send(true);
            if (GameSettings.Game.Mode.Get() == GameMode.Infinity)
            {
                GameSettings.Game.CurrentScreen.Set("game_fail");
                GameSettings.UI.ShowLevelFail();
            }
            else
            {
                GameSettings.Game.CurrentScreen.Set("game_fail");
                // Challenge failures in Circles mode use the challenge fail screen. Prefab
                // challenges reuse the regular level fail screen.
                if (GameSettings.Data.gameplay.mode == GameplayMode.Circles)
                    GameSettings.UI.ChallengeFail();
                else
                    GameSettings.UI.ShowLevelFail();
            }
        }
        else if (GameSettings.Game.State.Get() == GameState.GameOver)
        {
            // Reports the failure before zeroing the score, since the event reads the current
            // score.
            int currLevel = GameSettings.Game.CurrentLevelNumber.Get() + 1;
            Analytics.LevelEvent(AnalyticsSystems.EventOptionGameAnalytic, ProgressionType.Fail, currLevel, GameSettings.Game.Score.Get());

            Dictionary<string, object> eventValue = new Dictionary<string, object>()
                {
                    { "level", currLevel },
                    { "score", GameSettings.Game.Score.Get() }
                };
            UnityEngine.Analytics.Analytics.CustomEvent("level_fail", eventValue);

            GameSettings.Game.LevelTimer.Stop();
            GameSettings.Game.Score.Set(0);
            GameSettings.Game.BestScoreShowed.Set(false);
            if (GameSettings.Game.Mode.Get() != GameMode.Infinity)
            {
                // The null check is needed because the timer exists only after a timed circle
                // challenge has started.
                if (challengeTimer != null)
                {
                    StopCoroutine(challengeTimer);
                }
            }
        }
        GameSettings.Game.SetState.Stop();
    }

    protected void OnStart_SetMode()
    {
        GameSettings.Game.State.Set(GameState.Preparing);
        GameSettings.Game.SetMode.Stop();
    }

    /// <summary>
    /// Marks the run GameOver, then clears counters, respawns the player and starts PrepareGame,
    /// which sets state back to Preparing.
    /// </summary>
    protected void OnStart_RestartGame()
    {
        GameSettings.Game.State.Set(GameState.GameOver);
        Reset();
        GameSettings.Player.Respawn.Start();
        GameSettings.Game.PrepareGame.Start();
        GameSettings.Game.RestartGame.Stop();
    }

    /// <summary>
    /// Counts the continue per session, per level and in persistent data, then re-initiates the
    /// player without calling Reset, so score and elements stay.
    /// </summary>
    protected void OnStart_ContinueGame()
    {
        GameSettings.Game.ContinueUsedOnSession.Set(GameSettings.Game.ContinueUsedOnSession.Get() + 1);
        GameSettings.Game.ContinuesOnLevel.Set(GameSettings.Game.ContinuesOnLevel.Get() + 1);
        GameControllerData.ContinueUsageCount.Value += 1;


        GameSettings.Player.Initiate.Start();
        GameSettings.Player.Continue.Start();
        GameSettings.Game.ContinueGame.Stop();
    }

    protected void OnStart_PrepareGame()
    {
        GameSettings.Game.State.Set(GameState.Preparing);

        GameSettings.Game.PrepareGame.Stop();
    }

    protected void OnStart_PrepareChallenge()
    {
        GameSettings.Game.State.Set(GameState.Preparing);

        GameSettings.Game.PrepareChallenge.Stop();
    }

    protected void OnStart_StartGame()
    {
        // The guard stops a repeated StartGame while already Started from counting an extra
        // attempt.
        if (GameSettings.Game.State.Get() != GameState.Started)
        {
            GameSettings.Game.State.Set(GameState.Started);
            // Attempts are only counted when Mode is not its default enum value.
            if (GameSettings.Game.Mode.Get() != default(GameMode))
            {
                GameSettings.Game.AttemptsOnLevel.Set(GameSettings.Game.AttemptsOnLevel.Get() + 1);
            }
        }

        GameSettings.Game.StartGame.Stop();
    }

    /// <summary>
    /// Publishes the remaining seconds once per second. Starting at 3 it sets 3, 2, 1, waits the
    /// last second, then completes the challenge only if the player is alive. ChallengeSeconds is
    /// not set to 0 by this loop.
    /// </summary>
    private IEnumerator ChallengeTimer(int time)
    {
        while (time > 0)
        {
            GameSettings.Game.ChallengeSeconds.Set(time);

            yield return new WaitForSeconds(1);

            time--;
        }
        if (GameSettings.Player.State.Get() == PlayerState.Alive)
        {
            GameSettings.Game.CircleChallengeComplete.Start();
        }
    }
    protected void OnMessage_UpdateDistance()
    {
    }

    /// <summary>
    /// Circles mode respawns at the player position minus the first element offset. Prefabs mode
    /// uses the generator's respawn point.
    /// </summary>
    protected Vector3 OnValue_RespawnPoint
    {
        get
        {
            if (GameSettings.Data.gameplay.mode == GameplayMode.Circles)
            {
                return GameSettings.Player.Position.Get() - elementsManager.firstElementOffset;
            }
            else
            {
                return prefabModeGenerator.RespawnPoint;
            }
        }
    }

    protected void CreateStartElements()
    {
        if (GameSettings.Data.gameplay.mode == GameplayMode.Prefabs)
        {
            CreateStartElements_PrefabMode();
        }
        else
        {
            CreateStartElements_CircleMode();
        }
    }

    protected void CreateStartElements_PrefabMode()
    {
        if (GameSettings.Game.Mode.Get() == GameMode.Infinity)
        {
            prefabModeGenerator.GenerateLevel(GameSettings.Data.levelParts.GetInfinityLevel(), true);
        }
        else
        {
            // Reloads the layout when debugEnable is set, when nothing is cached, or when attempts
            // are a multiple of AttemptsForSingleLevel with debugUI off. With 3, attempts 0, 3 and
            // 6 reload, and 1 and 2 reuse the cached layout.
            if(GameSettings.Data.levelParts.debugEnable || level.Count == 0 ||
               (GameSettings.Game.AttemptsOnLevel.Get() % GameSettings.Data.gameplay.AttemptsForSingleLevel == 0 && !GameSettings.Data.debug.debugUI))
            {
                DevLogs.Log("Get level");
                level = GameSettings.Data.levelParts.GetLevel(GameSettings.Game.CurrentLevelNumber.Get());
            }
            // OnStart_PrefabElementComplete compares completed elements against this count to
            // detect level completion.
            GameSettings.Game.CountPrefabElementsOnLevel.Set(level.Count);
            prefabModeGenerator.GenerateLevel(level, false);
        }
    }

    /// <summary>
    /// Creates startElementsCount elements, capped for LevelRandom challenges at the list size: 4
    /// requested with 3 listed gives 3.
    /// </summary>
    protected void CreateStartElements_CircleMode()
    {
        int count = startElementsCount;

        if (GameSettings.Game.Mode.Get() != GameMode.Infinity)
        {
            Challenge challenge = GameSettings.Game.CurrentCircleChallenge.Get();

            if (challenge.type == LevelType.LevelRandom)
            {
                if (count > challenge.elements.Count)
                {
                    count = challenge.elements.Count;
                }
            }
        }
        for (int i = 0; i < count; i++)
        {
            CreateElement();
        }
    }

    protected void CreateElement()
    {
        if (GameSettings.Data.gameplay.mode == GameplayMode.Prefabs)
        {
            CreateElement_PrefabMode();
        }
        else
        {
            CreateElement_CircleMode();
        }
    }

    protected void CreateElement_PrefabMode()
    {

    }

    protected void CreateElement_CircleMode()
    {
        // Nothing is created and the counter is not advanced while the state is Default (after a
        // completion) or generation is disabled.
        if (GameSettings.Game.State.Get() == GameState.Default || !GameSettings.Data.gameplay.enableLevelGeneration)
        {
            return;
        }

        // CountCreatedElements serves as the index into the level's element sequence.
        int elementNumber = GameSettings.Game.CountCreatedElements.Get();

        if (GameSettings.Game.Mode.Get() == GameMode.Infinity)
        {
            int levelNumber = GameSettings.Game.CurrentLevelNumber.Get();
            
            // Past the end of the prepared list nothing is created, but the counter still advances
            // below.
            if (elementNumber < GameSettings.Data.levels.infinity.PreparedLevel(levelNumber).Count)
            {
                elementsManager.CreateElement(GameSettings.Data.levels.infinity.GetElement(levelNumber, elementNumber));
            }
        }
        else
        {
            Challenge challenge = GameSettings.Game.CurrentCircleChallenge.Get();

            if (challenge.type == LevelType.LevelRandom)
            {
                if (elementNumber < challenge.elements.Count)
                {
                    elementsManager.CreateElement(challenge.elements[elementNumber]);
                }
            }
            else
            {
                // Other challenge types draw elements from level 0 of challenge.levels by the
                // running index.
                elementsManager.CreateElement(challenge.levels.GetElement(0, elementNumber));
            }
        }
        elementNumber++;
        GameSettings.Game.CountCreatedElements.Set(elementNumber);
    }

    protected void OnMessage_UpdateScore(int score)
    {
    }

    protected void OnStart_PrefabElementComplete()
    {
        if (GameSettings.Game.Mode.Get() == GameMode.Infinity)
        {
            prefabModeGenerator.ElementComplete(true);
            GameSettings.Game.CountCompletedPrefabElements.Set(GameSettings.Game.CountCompletedPrefabElements.Get() + 1);
        }
        else
        {
            prefabModeGenerator.ElementComplete(false);
            GameSettings.Game.CountCompletedPrefabElements.Set(GameSettings.Game.CountCompletedPrefabElements.Get() + 1);
            // In a challenge, the completion that matches the layout size starts
            // PrefabLevelComplete: with 12 elements, the 12th does. Infinity mode never completes
            // here.
            if (GameSettings.Game.CountCompletedPrefabElements.Get() == GameSettings.Game.CountPrefabElementsOnLevel.Get())
            {
                GameSettings.Game.PrefabLevelComplete.Start();
            }
        }
        GameSettings.Game.PrefabElementComplete.Stop();
    }

    /// <summary>
    /// Analytics are sent before the per-level counters are zeroed, because SendLevelCompleteEvent
    /// reads those counters.
    /// </summary>
    protected void OnStart_PrefabLevelComplete()
    {
        level.Clear();
        GameSettings.Game.LevelTimer.Stop();
        SendLevelCompleteEvent();
        GameSettings.Game.CurrentScreen.Set("level_complete");

        GameSettings.Player.RemoveBoost.Start();
        GameSettings.Game.AttemptsOnLevel.Set(0);
        GameSettings.Game.ContinuesOnLevel.Set(0);
        GameSettings.Game.CoinsOnLevel.Set(0);

        GameSettings.UI.ShowLevelComplete();

        GameSettings.Game.State.Set(GameState.Default);
        GameSettings.Game.PrefabLevelComplete.Stop();
    }

    /// <summary>
    /// Reports completion three ways: a progression event and a Unity custom event with level and
    /// score, plus an AppMetrica event with details. Level time is rounded, so 42.6 s is sent as
    /// 43.
    /// </summary>
    protected void SendLevelCompleteEvent()
    {
        int collectedCoins = GameSettings.Game.CoinsOnLevel.Get();
        int countContinues = GameSettings.Game.ContinuesOnLevel.Get();
        int attemptsCount = GameSettings.Game.AttemptsOnLevel.Get();
        float levelTime = GameSettings.Game.LevelTime.Get();
        int currentLevelNumber = GameSettings.Game.CurrentLevelNumber.Get() + 1;
        int score = GameSettings.Game.Score.Get();

        Analytics.LevelEvent(AnalyticsSystems.EventOptionGameAnalytic, ProgressionType.Complete, currentLevelNumber, score);

        Dictionary<string, object> eventValue = new Dictionary<string, object>()
        {
            { "level", currentLevelNumber },
            { "score", GameSettings.Game.Score.Get() }
        };

        UnityEngine.Analytics.Analytics.CustomEvent("level_complete", eventValue);

        Dictionary<string, object> eventValuesForService = new Dictionary<string, object>()
        {
            { "level", currentLevelNumber },
            { "attempts", attemptsCount },
            { "continue_used", countContinues },
            { "collected_coins", collectedCoins },
            { "score", score },
            { "time", Mathf.RoundToInt(levelTime) }
        };

        Analytics.SendEvent(AnalyticsSystems.EventOptionAppMetrica, "level_complete", currentLevelNumber, eventValuesForService);
    }

    /// <summary>
    /// The level number advances here, after the completion handler has reported the old number.
    /// The in-a-row streak grows with it.
    /// </summary>
    protected void OnStop_PrefabLevelComplete()
    {
        SoundManager.PlaySound("LevelComplete");
        GameSettings.Game.CurrentLevelNumber.Set(GameSettings.Game.CurrentLevelNumber.Get() + 1);
        GameSettings.Game.CountCompletedLevelsInRow.Set(GameSettings.Game.CountCompletedLevelsInRow.Get() + 1);

    }

    protected void OnStart_PrefabChallengeComplete()
    {
        SoundManager.PlaySound("ChallengeComplete");

        GameSettings.Game.CurrentScreen.Set("challenge_complete");
    }

    /// <summary>
    /// Infinity mode keeps adding elements until completed circles reach CurrentLevelCirclesCount,
    /// then completes the level. LevelRandom challenges use the challenge's CirclesCount instead.
    /// Other challenge types always add another element and end through the timer.
    /// </summary>
    protected void OnStart_CircleElementComplete()
    {
        int countCompleteCircles = GameSettings.Game.CountCompletedCircles.Get();
        int levelCircles = GameSettings.Game.CurrentLevelCirclesCount.Get();

        if (GameSettings.Game.Mode.Get() == GameMode.Infinity)
        {
            if (countCompleteCircles < levelCircles)
            {
                CreateElement();
            }
            else
            {
                GameSettings.Game.CircleLevelComplete.Start();
            }
        }
        else
        {
            Challenge challenge = GameSettings.Game.CurrentCircleChallenge.Get();

            if (challenge.type == LevelType.LevelRandom)
            {
                levelCircles = GameSettings.Game.CurrentCircleChallenge.Get().CirclesCount;
                if (countCompleteCircles < levelCircles)
                {
                    CreateElement();
                }
                else
                {
                    GameSettings.Game.CircleChallengeComplete.Start();
                }
            }
            else
            {
                CreateElement();
            }
        }

        GameSettings.Game.CircleElementComplete.Stop();
    }

    protected void OnStart_CircleComplete()
    {
        CircleController circle = GameSettings.Game.CompletedCircle.Get();
        // Bonus applies only in Infinity mode for a circle that collected double score.
        // ScoreForCircle 5 with level index 2 adds 7, and AddScore sends that amount.
        if (GameSettings.Game.Mode.Get() == GameMode.Infinity && circle.CollectedDoubleScore)
        {
            int additionalScore = GameSettings.Game.ScoreForCircle.Get();
            additionalScore += GameSettings.Game.CurrentLevelNumber.Get();
            GameSettings.Game.Score.Set(GameSettings.Game.Score.Get() + additionalScore);
            GameSettings.Game.AddScore.Send(additionalScore);
        }

        GameSettings.Game.CircleComplete.Stop();
    }

    /// <summary>
    /// Same reporting-then-reset order as the prefab path. The level number is not advanced in this
    /// handler.
    /// </summary>
    protected void OnStart_CircleLevelComplete()
    {
        GameSettings.Game.LevelTimer.Stop();
        SendLevelCompleteEvent();
        SoundManager.PlaySound("LevelComplete");
        GameSettings.Game.AttemptsOnLevel.Set(0);
        GameSettings.Game.ContinuesOnLevel.Set(0);
        GameSettings.Game.CoinsOnLevel.Set(0);
        GameSettings.Game.SlowMotionCreatedCount.Set(0);

        GameSettings.UI.ShowLevelComplete();

        GameSettings.Game.State.Set(GameState.Default);
        GameSettings.Game.CircleLevelComplete.Stop();
    }

    protected void OnStart_CircleChallengeComplete()
    {
        level.Clear();
        SoundManager.PlaySound("ChallengeComplete");
        elementsManager.DisableElements();
        // Progress is recorded in challenge pack 0. IndexOf yields -1 when the current challenge
        // is not in the pack list.
        ChallengePackCompleteInfo pack = CompleteChallengesController.GetLevelPackInfo(0);

        int index = GameSettings.Data.challenges.pack.levels.IndexOf(GameSettings.Game.CurrentCircleChallenge.Get());

        pack.AddCompletelevel(index);

        GameSettings.Game.SlowMotionCreatedCount.Set(0);

        GameSettings.UI.ChallengeComplete();

        GameSettings.Game.State.Set(GameState.Default);
        GameSettings.Game.CircleChallengeComplete.Stop();
    }

}
