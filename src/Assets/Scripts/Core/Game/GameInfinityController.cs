using UnityEngine;

/// <summary>
/// Provides the infinity-mode values and reacts to circle and level completion. The level number
/// and completed circles are stored under fixed keys.
/// </summary>
public class GameInfinityController : GameListener {

    /// <summary>
    /// Текущий номер игрового уровня
    /// </summary>
    protected IntStorageData CurrentLevelNumber = new IntStorageData("InfinityLevelNumber");

    /// <summary>
    /// Количество пройденных кругов
    /// </summary>
    protected IntStorageData CountCompletedCircles = new IntStorageData("CountCompletedCircles", 0, false);

    // Current circles in level. Saved value 
    protected int currentCirclesInLevel;

    protected override void MyEnable() {
        base.MyEnable();
    }

    protected override void MyDisable() {
        base.MyDisable();
    }

    /// <summary>
    /// Reports the stored infinity level number, not the score, to the service controller.
    /// </summary>
    protected void SetTop() {
        ServiceController.Instance.SetTop(CurrentLevelNumber.Value);
    }

    /// <summary>
    /// Настройки уровней
    /// </summary>
    protected InfinityLevelsSettings Levels {
        get { return GameSettings.Data.levels; }
    }

    /// <summary>
    /// Текущий номер уровня
    /// </summary>
    protected int OnValue_CurrentLevelNumber {
        get {
            // The storage is recreated with the same "InfinityLevelNumber" key, so a null field
            // still reads and writes the same stored value.
            if (CurrentLevelNumber == null)
                CurrentLevelNumber = new IntStorageData("InfinityLevelNumber");
            return CurrentLevelNumber.Value;
        }
        set {
            if (CurrentLevelNumber == null)
                CurrentLevelNumber = new IntStorageData("InfinityLevelNumber");
            CurrentLevelNumber.Value = value;
        }
    }

    /// <summary>
    /// Количество пройденных кругов
    /// </summary>
    protected int OnValue_CountCompletedCircles {
        get { return CountCompletedCircles.Value; }
        set { CountCompletedCircles.Value = value; }
    }

    /// <summary>
    /// Количество элементов на бесконечном уровне (общее)
    /// </summary>
    protected int OnValue_CurrentLevelElementsCount {
        get {
            // The count grows geometrically with level and is capped at the maximum. The int cast
            // truncates. With first = 10, coeff = 1.2 and level 3: 10 × 1.728 = 17.28, giving 17.
            return Mathf.Min(
                (int)((Levels.firstInfinityElementsCount) * Mathf.Pow(Levels.infinityElementsEncreeseCoeff, GameSettings.Game.CurrentLevelNumber.Get())),
                Levels.maxInfinityElementsCount);
        }
    }

    /// <summary>
    /// Количество кругов на текущем уровне
    /// </summary>
    protected int OnValue_CurrentLevelCirclesCount {
        get {
            // When the level settings report zero circles, the level is prepared first. The value
            // returned is still the field that the setter fills.
            if (Levels.infinity.CirclesInLevel == 0)
                Levels.infinity.PrepareLevel(GameSettings.Game.CurrentLevelNumber.Get());

            return currentCirclesInLevel;
        }

        set {
            currentCirclesInLevel = value;
        }
    }


    /// <summary>
    /// Reset complered circle count for new game level
    /// </summary>
    protected void OnStop_SetState() {

        // Completed circles are cleared only on GameOver in Infinity mode. Other state changes
        // keep the count.
        if (GameSettings.Game.State.Get() == GameState.GameOver && GameSettings.Game.Mode.Get() == GameMode.Infinity) {
            GameSettings.Game.CountCompletedCircles.Set(0);
        }
    }

    protected void OnStart_CircleComplete() {
    }

    /// <summary>
    /// Увеличение количества пройденных кругов
    /// </summary>
    protected void OnStop_CircleComplete() {
        // The count is raised before the message is sent, so receivers read the new value.
        GameSettings.Game.CountCompletedCircles.Set(GameSettings.Game.CountCompletedCircles.Get() + 1);
        GameSettings.Game.CircleCompleteMessage.Send();
    }

    /// <summary>
    /// Номер уровня и количество пройденных подряд уровней увеличиваются при смене уровня
    /// </summary>
    protected void OnStop_CircleLevelComplete() {

        // Each completed level raises both the level number and the in-a-row streak by one.
        GameSettings.Game.CurrentLevelNumber.Set(GameSettings.Game.CurrentLevelNumber.Get() + 1);
        GameSettings.Game.CountCompletedLevelsInRow.Set(GameSettings.Game.CountCompletedLevelsInRow.Get() + 1);
    }
}
