/*
 * Asset holding notification content per day. Each day lists containers, and the first container
 * whose notification wants scheduling supplies a random phrase.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "CalroRex/Notifications/Database", fileName = "NotificationDatabase")]
public class NotificationDatabse : ScriptableObject
{
    public NotificationDay[] notificationDays;
}

[System.Serializable]
public struct NotificationDay
{
    public int dayNumber;
    public NotificationContainer[] containers;

    /// <summary>
    /// Returns null when no container needs scheduling. The caller then skips that day.
    /// </summary>
    public LocalizedFrase GetContent()
    {
        for (int i = 0; i < containers.Length; i++)
        {
            if (containers[i].notification.IsNeedToSchedule())
            {
                return containers[i].frases[Random.Range(0, containers[i].frases.Length)];
            }
        }
        return null;
    }
}
