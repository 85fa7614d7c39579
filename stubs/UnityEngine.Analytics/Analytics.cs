// Stand-in for the legacy Unity Analytics (UnityEngine.Analytics.Analytics.CustomEvent): prints each event and keeps the last ones.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Analytics {
    public static class Analytics {
        /// <summary>Stand-in only, for tests: the last 100 custom events, oldest first.</summary>
        public static readonly List<(string Name, IDictionary<string, object> Data)> Events = new List<(string Name, IDictionary<string, object> Data)>();

        /// <summary>Prints e.g. "[Analytics] level_complete level=3 score=12".</summary>
        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData) {
            Debug.Log("[Analytics] " + customEventName + string.Concat(eventData.Select(p => " " + p.Key + "=" + p.Value)));
            Events.Add((customEventName, eventData));
            if (Events.Count > 100) {
                Events.RemoveAt(0);
            }
        }
    }
}
