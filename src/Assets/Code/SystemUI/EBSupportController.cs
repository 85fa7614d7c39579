/*
 * Sends a "g_support" analytics event carrying the one-based level and the session count, then
 * hands the theme id to the base support controller. The support button is wired in Start to open
 * theme 1.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CalroRex.Analytics;

public class EBSupportController : SupportController
{
    public Button supportButton;

    private void Start()
    {
        supportButton.onClick.AddListener(() =>
        {
            ShowConversation(1);
        });
    }

    public override void ShowConversation(int themeId)
    {
        var systems = AnalyticsSystems.EventOptionGameAnalytic;
        var name = "g_support";
        var dictionaryParams = new Dictionary<string, string>();
        // The stored level number is zero-based, so 1 is added before reporting: a stored 4 is
        // sent as "5".
        dictionaryParams.Add("level", (GameSettings.Game.CurrentLevelNumber.Get() + 1).ToString());
        dictionaryParams.Add("session", GameSettings.Game.CurrentSession.Get().ToString());
        CalroRexAnalytics.SendEvent(systems, name, dictionaryParams);
        base.ShowConversation(themeId);
    }
}
