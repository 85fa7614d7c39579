/*
 * Shares a text report of the current level, attempt count, last killer element and generated
 * level info through ServiceController. It attaches the death screenshot file when the
 * screenshooter returns a texture.
 */
using UnityEngine;

public class DebugAttemptsInfoController : MonoBehaviour
{
    public DebugDeathScreenshooter screenshooter;

    public void Send()
    {
        string attemptsCount = GameSettings.Game.AttemptsOnLevel.Get().ToString();
        string killerName = GameSettings.Game.LastElementKiller.Get();
        // The level is shown one-based, like the analytics events.
        string currentLevel = (GameSettings.Game.CurrentLevelNumber.Get() + 1).ToString();
        string levelInfo = GameSettings.Game.GeneratedLevelInfo.Get();
        string content = string.Format("I am dead on level {0} {1} times.\nLast death on {2} element.\nFull level info:\n{3}",
                                       currentLevel, attemptsCount, killerName, levelInfo);
        // Reading Screen calls Screenshoot when no texture is held yet. A non-null result selects
        // the share overload with the file name.
        if (screenshooter.Screen != null)
        {
            Singletone<ServiceController>.Instance.Share(content, screenshooter.FileName);
        }
        else
        {
            Singletone<ServiceController>.Instance.Share(content);
        }
    }
}
