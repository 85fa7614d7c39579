using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Complete challenge is levels - storage and controller
/// </summary>
public static class CompleteChallengesController {

    /// <summary>
    /// Получение объекта с информацией о пройденных элементах
    /// </summary>
    /// <param name="packIndex"></param>
    /// <returns></returns>
    public static ChallengePackCompleteInfo GetLevelPackInfo(int packIndex) {
        // A new object is built and read from storage on every call. Changes must go through its
        // own Save.
        ChallengePackCompleteInfo info = new ChallengePackCompleteInfo();
        info.Init(packIndex);

        return info;
    }

    /// <summary>
    /// Добавление попытки сдачи челленджа
    /// </summary>
    public static void AddAttempt(int lvlPack, int level) {
        // One key per pack and level. Pack 2, level 5 gives "Pack2Level5progress". Each call adds
        // exactly one attempt.
        string complete = string.Format("Pack{0}Level{1}progress", lvlPack, level);
        int attempts = PlayerPrefsUtility.GetEncryptedInt(complete, 0);
        attempts++;
        PlayerPrefsUtility.SetEncryptedInt(complete, attempts);
    }

    /// <summary>
    /// Get level attempt
    /// </summary>
    public static int GetAttempt(int lvlPack, int level) {
        return PlayerPrefsUtility.GetEncryptedInt(string.Format("Pack{0}Level{1}progress", lvlPack, level), 0);
    }
}

/// <summary>
/// Challenge pack complete info
/// </summary>
public class ChallengePackCompleteInfo {

    public int index;

    /// <summary>
    /// Completed levels
    /// </summary>
    public List<int> completeLevels = new List<int>();

    /// <summary>
    /// Half completed levels
    /// </summary>
    public Dictionary<int, int> halfCompleteLevels = new Dictionary<int, int>();

    /// <summary>
    /// Level is complete?
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public bool IsComplete(int id) {
        if (completeLevels.Contains(id)) {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Init complete info
    /// </summary>
    /// <param name="levelPackIndex"></param>
    public void Init(int levelPackIndex) {
        index = levelPackIndex;
        // The stored format is "key;progress,key;progress|level,level". Half-complete {3: 40} with
        // complete [1, 2] is stored as "3;40|1,2".
        string[] data = PlayerPrefsUtility.GetEncryptedString(string.Format("levelPackInfo{0}", index), "").Split('|');
        if (data.Length != 0) {
            string[] halfCompleteData = data[0].Split(',');
            foreach (string l in halfCompleteData) {
                // Malformed entries and duplicate keys throw and are skipped, so a bad or empty
                // entry leaves the collections unchanged.
                try {
                    string[] s = l.Split(';');
                    int key = System.Convert.ToInt32(s[0]);
                    int progress = System.Convert.ToInt32(s[1]);
                    halfCompleteLevels.Add(key, progress);
                }
                catch { }
            }

            // The completed list is read only when the separator was stored.
            if (data.Length > 1) {
                string[] completeData = data[1].Split(',');
                foreach (string l in completeData) {
                    try {
                        int completeLevel = System.Convert.ToInt32(l);
                        completeLevels.Add(completeLevel);
                    }
                    catch { }
                }
            }
        }
    }

    /// <summary>
    /// Save complete info
    /// </summary>
    public void Save() {
        string value = "";
        // Each pair is written with a trailing comma, and the last one is removed.
        if (halfCompleteLevels.Count > 0) {
            foreach (KeyValuePair<int, int> p in halfCompleteLevels) {
                value += string.Format("{0};{1},", p.Key, p.Value);
            }
            value = value.Remove(value.Length - 1, 1);
        }

        // The separator is always written, even with no half-complete levels, so the completed
        // list stays in the second field.
        value += "|";

        if (completeLevels.Count > 0) {
            foreach (int p in completeLevels) {
                value += string.Format("{0},", p);
            }
            value = value.Remove(value.Length - 1, 1);
        }

        PlayerPrefsUtility.SetEncryptedString(string.Format("levelPackInfo{0}", index), value);
    }

    /// <summary>
    /// Добавление завершенного уровня
    /// </summary>
    /// <param name="i"></param>
    public void AddCompletelevel(int i) {
        // Any half progress is dropped. A save happens only when the level is newly added as
        // complete.
        halfCompleteLevels.Remove(i);
        if (!completeLevels.Contains(i)) {
            completeLevels.Add(i);
            Save();
        }
    }

    /// <summary>
    /// Добавление недоделанного уровня
    /// </summary>
    /// <param name="i"></param>
    public void AddHalfCompletelevel(int i, int progress) {
        // Ignored for completed levels or existing entries. Changing existing progress needs
        // UpdateHalfCompletelevel.
        if (!completeLevels.Contains(i) && !halfCompleteLevels.ContainsKey(i)) {
            halfCompleteLevels.Add(i, progress);
            Save();
        }
    }

    /// <summary>
    /// Обновление значения недоделанного уровня
    /// </summary>
    /// <param name="i"></param>
    /// <param name="progress"></param>
    public void UpdateHalfCompletelevel(int i, int progress) {
        // Updates only existing half-complete entries, never completed levels.
        if (!completeLevels.Contains(i) && halfCompleteLevels.ContainsKey(i)) {
            halfCompleteLevels[i] = progress;
            Save();
        }
    }
}
