using System;
using UnityEngine;

namespace DefaultUtility {
    /// <summary>
    /// Counts the days the game was opened, in total and in a row, in PlayerPrefs.
    /// The first call on a new day counts it; later calls that day do not.
    /// </summary>
    public static class DailyVisit {
        private const string LastDayKey = "DailyVisit_LastDay";
        private const string DaysKey = "DailyVisit_Days";
        private const string DaysInRowKey = "DailyVisit_DaysInRow";

        /// <param name="owner">The caller (accepted for the callers' form; not needed to count).</param>
        public static int GetNumberDaysVisited(MonoBehaviour owner = null) {
            CountToday();
            return PlayerPrefs.GetInt(DaysKey, 0);
        }

        public static int GetNumberDaysVisitedInRow() {
            CountToday();
            return PlayerPrefs.GetInt(DaysInRowKey, 0);
        }

        private static void CountToday() {
            int today = (int)(DateTime.Today.Ticks / TimeSpan.TicksPerDay);
            int lastDay = PlayerPrefs.GetInt(LastDayKey, 0);
            if (lastDay == today)
                return;

            PlayerPrefs.SetInt(DaysKey, PlayerPrefs.GetInt(DaysKey, 0) + 1);
            PlayerPrefs.SetInt(DaysInRowKey, lastDay == today - 1 ? PlayerPrefs.GetInt(DaysInRowKey, 0) + 1 : 1);
            PlayerPrefs.SetInt(LastDayKey, today);
        }
    }
}
