/*
 * Drives the level progress bar from game settings, registering with GameSettings.Game while
 * enabled. Its OnStart_, OnMessage_ and OnStop_ methods respond to level, distance and state
 * events. Progress is the player's z position between the prefab level's start and finish
 * positions. It is passed to the base bar and, when distanceEnabled, shown as metres remaining. On
 * Preparing the level's total distance is recomputed and the bar reset; on GameOver it resets only
 * in Infinity mode.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelProgressUIController : ProgressController
{
    public bool isActive = true;
    public Text distanceLabel;
    public Text currentLevel;
    public Text nextLevel;
    public bool distanceEnabled;

    protected float totalDistance;

    void OnEnable()
    {
        if (GameSettings.Game != null)
        {
            GameSettings.Game.Register(this);
        }
    }

    void OnDisable()
    {
        if (GameSettings.Game != null)
        {
            GameSettings.Game.Unregister(this);
        }
    }

    public override void MyReset()
    {
        base.MyReset();
        UpdateDistance(0f);
    }

    void Start()
    {
        if (!distanceEnabled)
        {
            distanceLabel.gameObject.SetActive(false);
        }
        // Reset goes through MyReset, so this also sets the distance label to the full
        // totalDistance.
        Reset();
        UpdateLevelNumbers();
        UpdatePercents();
    }

    protected void OnStart_CircleLevelComplete()
    {
        UpdateLevelNumbers();
    }

    protected void OnStart_PrefabLevelComplete()
    {
        UpdateLevelNumbers();
    }

    protected void OnMessage_CircleCompleteMessage()
    {
        UpdatePercents();
    }

    protected void OnMessage_UpdateDistance()
    {
        UpdatePercents();
    }

    protected void OnStop_SetState()
    {
        if (GameSettings.Game.State.Get() == GameState.GameOver)
        {
            if (GameSettings.Game.Mode.Get() == GameMode.Infinity)
            {
                Reset();
            }
        }
        else if (GameSettings.Game.State.Get() == GameState.Preparing)
        {
            // The level length is scaled by distanceCoff, rounded, then multiplied by 10. A length
            // of 37 with coefficient 1 gives 370 metres total.
            totalDistance = Mathf.RoundToInt((GameSettings.Game.PrefabModeLevelFinishPos.Get() - GameSettings.Game.PrefabModeLevelStartPos.Get()) * GameSettings.Data.gameplay.distanceCoff) * 10;
            Reset();
        }
    }

    protected virtual void UpdatePercents()
    {
        if (isActive)
        {
            Updatepercents_PrefabMode();
        }
    }

    protected void Updatepercents_CircleMode()
    {
        int cnt = GameSettings.Game.CountCompletedCircles.Get();
        int total = GameSettings.Game.CurrentLevelCirclesCount.Get();

        UpdatePercents(cnt / (float)total);
    }

    protected void Updatepercents_PrefabMode()
    {
        float currentDistance = GameSettings.Player.Position.Get().z - GameSettings.Game.PrefabModeLevelStartPos.Get();
        float total = GameSettings.Game.PrefabModeLevelFinishPos.Get() - GameSettings.Game.PrefabModeLevelStartPos.Get();
        // val passes 1 beyond the finish and goes below 0 before the start. UpdateDistance caps it
        // at 1.
        float val = currentDistance / total;
        UpdatePercents(val);
        if (distanceEnabled)
        {
            UpdateDistance(val);
        }
    }

    protected void UpdateDistance(float dlt)
    {
        if (dlt > 1f)
        {
            dlt = 1f;
        }
        // Shows the metres remaining. totalDistance 370 with dlt 0.25 gives 277.5, which rounds to
        // 278m.
        int val = Mathf.RoundToInt(totalDistance * (1f - dlt));
        distanceLabel.text = string.Format("{0}m", val);
    }

    protected void UpdateLevelNumbers()
    {
        int cur = GameSettings.Game.CurrentLevelNumber.Get();
        // Labels show one more than the stored number: stored 0 shows 1 as current and 2 as next.
        cur++;
        currentLevel.text = string.Format("{0}", cur);
        nextLevel.text = string.Format("{0}", cur + 1);
    }
}
