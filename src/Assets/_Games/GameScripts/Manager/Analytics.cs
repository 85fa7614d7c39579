/*
 * Turns level progress and custom event values into string dictionaries, then passes them with the
 * chosen analytics systems to CalroRexAnalytics.SendEvent.
 */
using System.Collections.Generic;
using CalroRex.Analytics;

/// <summary>
/// The game's analytics events (level progression and custom events), sent through CalroRexAnalytics.
/// </summary>
public static class Analytics
{
    public static void LevelEvent(AnalyticsSystems systems, ProgressionType type, int level, int score)
    {
        var args = new Dictionary<string, string>
        {
            { "level", level.ToString() },
            { "score", score.ToString() }
        };
        // For example, ProgressionType.Complete sends the event name level_complete.
        CalroRexAnalytics.SendEvent(systems, "level_" + type.ToString().ToLowerInvariant(), args);
    }

    public static void SendEvent(AnalyticsSystems systems, string eventId, int level, Dictionary<string, object> values)
    {
        var args = new Dictionary<string, string>();
        foreach (var pair in values)
            args[pair.Key] = pair.Value.ToString();
        // This is set after the loop, so an entry in values with the key level is overwritten.
        args["level"] = level.ToString();
        CalroRexAnalytics.SendEvent(systems, eventId, args);
    }
}
