/*
 * Formats an analytics event as one log line holding the target systems, the event id and a
 * JSON-style object of string arguments, and passes that line to DevLogs.LogEvent.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace CalroRex.Analytics
{
public static class CalroRexAnalytics
    {



        public static void SendEvent(String eventId, Dictionary<String, String> args)
        {
            SendEvent(AnalyticsSystems.All, eventId, args);
        }

        public static void SendEvent(AnalyticsSystems analyticsSystems, String eventId, Dictionary<String, String> args)
        {
            // Null or empty args give a null string, which String.Format writes as nothing, so the
            // line ends in a bare comma.
            String argsStr = args != null ? DictionaryToJson(args) : null;
            DevLogs.LogEvent(String.Format("{0},{1},{2}", analyticsSystems.ToString(), eventId, argsStr));
        }

        private static String DictionaryToJson(Dictionary<String, String> args)
        {
            int count = args.Count;
            if (count == 0) return null;

            StringBuilder sb = new StringBuilder("{");
            using (Dictionary<String, String>.Enumerator en = args.GetEnumerator())
            {
                // Loops by count instead of foreach so that no comma follows the last pair; two
                // pairs give {"a":"1","b":"2"}.
                for (int i = 0; i < count; i++)
                {
                    en.MoveNext();
                    var current = en.Current;
                    sb.AppendFormat("\"{0}\":\"{1}\"", current.Key, current.Value);
                    if (i != (count - 1)) sb.Append(",");
                }
            }
            sb.Append("}");
            return sb.ToString();
        }
    }
}
