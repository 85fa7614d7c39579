// Stand-in for the Unity engine (UnityEngine.Debug): prints to Console.Out with a prefix.
using System;

namespace UnityEngine {
    public static class Debug {
        /// Stand-in only: every printed log line, for hosts and tests.
        public static Action<string> Logged;

        static void Write(string prefix, object message) {
            string line = prefix + (message == null ? "Null" : message.ToString());
            Console.Out.WriteLine(line);
            Logged?.Invoke(line);
        }

        public static void Log(object message) => Write("[Log] ", message);
        /// <summary>
        /// The context is ignored here; Unity links the message to that object in the Console.
        /// </summary>
        public static void Log(object message, Object context) => Write("[Log] ", message);
        public static void LogFormat(string format, params object[] args) => Write("[Log] ", string.Format(format, args));
        public static void LogWarning(object message) => Write("[Warning] ", message);
        public static void LogError(object message) => Write("[Error] ", message);
        public static void LogErrorFormat(string format, params object[] args) => Write("[Error] ", string.Format(format, args));
        public static void LogException(Exception exception) => Write("[Exception] ", exception);
        public static void LogException(Exception exception, Object context) => Write("[Exception] ", exception);
    }
}
