/*
 * Detects focus loss and return to start a new counted session. Losing focus records the time and
 * sends a "g_game" pause event when the game screen is active. Regaining focus starts a short
 * coroutine. It compares the time away with data.minTimeForPause. If long enough, it shows
 * cross-promotion, increments CurrentSession and sends "session_start". lastPause is the only
 * state shared between the two paths.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using CalroRex.Analytics;

public class EBSessionsController : MonoBehaviour
{
    public EBData data;
    public CustomService.AdsController ads;
    /// <summary>
    /// Holds -1 while no focus loss is pending. Otherwise it holds the unscaled time at which focus
    /// was lost.
    /// </summary>
    protected float lastPause = -1;

    /// <summary>
    /// Unity passes true when the app gains focus, so the false branch handles leaving and the true
    /// branch handles returning.
    /// </summary>
    private void OnApplicationFocus(bool pauseStatus)
    {
        if (!pauseStatus)
        {
            // Keeps the earliest loss time when focus is lost repeatedly before coming back.
            if (lastPause < 0)
            {
                lastPause = Time.unscaledTime;
            }
            if (GameSettings.Game.CurrentScreen.Get() == "game")
            {
                var systems = AnalyticsSystems.EventOptionGameAnalytic;
                var name = "g_game";
                var dictionaryParams = new Dictionary<string, string>();
                dictionaryParams.Add("level", GameSettings.Game.CurrentLevelNumber.Get().ToString());
                dictionaryParams.Add("attempt", GameSettings.Game.AttemptsOnLevel.Get().ToString());
                dictionaryParams.Add("source", "pause");
                dictionaryParams.Add("shield", GameSettings.Game.ShieldUsedOnLevel.Get().ToString());
                CalroRexAnalytics.SendEvent(systems, name, dictionaryParams);
            }
            Debug.LogFormat("Client, Focus lost in:{0}", lastPause);
        }
        else
        {
            StartCoroutine(CheckNewSession());
        }
    }

    private IEnumerator CheckNewSession()
    {
        yield return new WaitForSeconds(0.1f);
        Debug.LogFormat("Client, Focus Find in:{0}", Time.unscaledTime);
        // Example: focus lost at 100 s and regained at 140 s with minTimeForPause 30 gives 40 >=
        // 30, so a new session is counted.
        if (lastPause > 0 && Time.unscaledTime - lastPause >= data.minTimeForPause)
        {
            ads.ShowCrosspromo();
            GameSettings.Game.CurrentSession.Set(GameSettings.Game.CurrentSession.Get() + 1);
            var systems = AnalyticsSystems.EventOptionGameAnalytic;
            var name = "session_start";
            var dictionaryParams = new Dictionary<string, string>();
            dictionaryParams.Add("count", GameSettings.Game.CurrentSession.Get().ToString());
            CalroRexAnalytics.SendEvent(systems, name, dictionaryParams);
        }
        // Clears the pending loss whether or not a session started, so the next loss is measured
        // afresh.
        lastPause = -1;
    }
}
