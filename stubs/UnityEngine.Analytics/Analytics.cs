// Stand-in for the legacy Unity Analytics (UnityEngine.Analytics.Analytics.CustomEvent): prints each event.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Analytics {
    public static class Analytics {
        /// <summary>Prints e.g. "[Analytics] level_complete level=3 score=12".</summary>
        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData) {
            Debug.Log("[Analytics] " + customEventName + string.Concat(eventData.Select(p => " " + p.Key + "=" + p.Value)));
        }
    }
}
