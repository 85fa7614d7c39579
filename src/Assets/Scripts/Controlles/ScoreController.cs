/*
 * Keeps the score, best score, coins and several counters, most of them as encrypted PlayerPrefs
 * values, and announces changes through GameSettings.Game messages. Setting the score sends
 * UpdateScore and raises the best score when it is exceeded. The best score only ever grows and is
 * also submitted to ServiceController. The score itself is saved when a level is completed or when
 * it is reset to zero.
 */
using UnityEngine;

public class ScoreController : GameListener
{
  /// <summary>
  /// Held in a storage object rather than in PlayerPrefs directly; Save is called only on a reset
  /// to zero and at level completion.
  /// </summary>
  protected IntStorageData Score = new IntStorageData("ScoreData", 0);

  protected bool bestScoreShowed;

  protected override void MyEnable()
  {
    base.MyEnable();
  }

  protected override void MyDisable()
  {
    base.MyDisable();
  }

  protected int OnValue_Score
  {
    get
    {
      return Score.Value;
    }
    // Example: with a best of 40, a new score of 42 sends UpdateScore 42 and sets BestScore to 42,
    // while a score of 30 leaves the best alone.
    set
    {
      Score.Value = value;
      if (value == 0)
      {
        Score.Save();
      }
      GameSettings.Game.UpdateScore.Send(value);
      if (GameSettings.Game.BestScore.Get() < value)
      {
        GameSettings.Game.BestScore.Set(value);
      }
    }
  }

  protected int OnValue_BestScore
  {
    get
    {
      return PlayerPrefsUtility.GetEncryptedInt("BestScore");
    }
    // Lower or equal values are ignored, so the stored best never decreases.
    set
    {
      if (GameSettings.Game.BestScore.Get() < value)
      {
        PlayerPrefsUtility.SetEncryptedInt("BestScore", value);
        Singletone<ServiceController>.Instance.SetTop(value);
        GameSettings.Game.UpdateBestScore.Send(value);
      }
    }
  }

  protected int OnValue_BeatBestScore
  {
    get
    {
      return PlayerPrefsUtility.GetEncryptedInt("BeatBestScore");
    }
    set
    {
      PlayerPrefsUtility.SetEncryptedInt("BeatBestScore", value);
    }
  }


  protected int OnValue_DeathCount
  {
    get
    {
      return PlayerPrefsUtility.GetEncryptedInt("DeathCount");
    }
    set
    {
      PlayerPrefsUtility.SetEncryptedInt("DeathCount", value);
    }
  }

  protected bool OnValue_BestScoreShowed
  {
    get
    {
      return bestScoreShowed;
    }
    // Kept only in memory, not in PlayerPrefs.
    set
    {
      bestScoreShowed = value;
    }
  }

  protected void OnMessage_AddScore(int val)
  {
    GameSettings.Game.Score.Set(Score.Value + val);
  }

  protected void OnMessage_UpdateBestScore(int i)
  {
  }

  protected int OnValue_CountCompletedLevelsInRow
  {
    get
    {
      return PlayerPrefsUtility.GetEncryptedInt("CountCompletedLevelsInRow");
    }
    set
    {
      PlayerPrefsUtility.SetEncryptedInt("CountCompletedLevelsInRow", value);
    }
  }
  /// <summary>
  /// Created on first access by InitCoins, starting from the configured default count.
  /// </summary>
  protected IntStorageData Coins;

  protected int OnValue_Coins
  {
    get
    {
      InitCoins();
      return Coins.Value;
    }
    // Only increases are added to CoinsOnLevel: going from 10 to 15 adds 5, while going from 15 to
    // 12 adds nothing. SetCoins is sent either way.
    set
    {
      InitCoins();
      if (value > Coins.Value)
      {
        GameSettings.Game.CoinsOnLevel.Set(GameSettings.Game.CoinsOnLevel.Get() + (value - Coins.Value));
      }
      Coins.Value = value;
      GameSettings.Game.SetCoins.Send();
    }
  }

  protected void InitCoins()
  {
    if (Coins == null)
    {
      Coins = new IntStorageData("Coins", GameSettings.Data.gameplay.defaultCoinsCount, true);
    }
  }

  protected void OnStart_CircleLevelComplete()
  {
    Score.Save();
  }

  protected void OnStart_PrefabLevelComplete()
  {
    Score.Save();
  }
}
