using DefaultUtility;
using UnityEngine;

/// <summary>
/// Developer logs: plain messages, coloured messages, game data changes and analytics events.
/// </summary>
public static class DevLogs {
    public static void Log(string message) {
        Debug.Log(message);
    }

    public static void Log(string message, Color color) {
        Debug.Log(StyledText.SetColor(message, color));
    }

    public static void LogData(string message) {
        Debug.Log("Data: " + message);
    }

    public static void LogEvent(string message) {
        Debug.Log("Event: " + message);
    }
}
