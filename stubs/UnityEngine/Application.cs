// Stand-in for the Unity engine (UnityEngine.Application, Screen and their enums): only what the game calls.
using System;
using System.IO;

namespace UnityEngine {
    public static class Application {
        static string dataPath;

        /// Settable in the stand-in; default env GLASSTUBE_DATA, else <current dir>/GlassTubeData.
        public static string persistentDataPath {
            get {
                if (dataPath == null) {
                    string env = Environment.GetEnvironmentVariable("GLASSTUBE_DATA");
                    dataPath = string.IsNullOrEmpty(env) ? Path.Combine(Directory.GetCurrentDirectory(), "GlassTubeData") : env;
                }
                return dataPath;
            }
            set => dataPath = value;
        }

        /// <summary>
        /// Fixed in this stub; Unity reports the running device.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        public static SystemLanguage systemLanguage => SystemLanguage.English;
        public static string identifier => "com.glasstube.game";
        /// Settable by tests (stand-in only): the device's connection.
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        /// Stand-in only: the last URL given to OpenURL.
        public static string LastOpenedUrl { get; set; }

        /// <summary>
        /// Opens nothing, unlike Unity: it only records and prints the URL.
        /// </summary>
        public static void OpenURL(string url) {
            LastOpenedUrl = url;
            Console.Out.WriteLine("[OpenURL] " + url);
        }
    }

    public static class Screen {
        public static int width => 1080;
        public static int height => 1920;
    }

    public enum RuntimePlatform {
        OSXPlayer = 1,
        IPhonePlayer = 8,
        LinuxPlayer = 13
    }

    public enum NetworkReachability {
        NotReachable = 0,
        ReachableViaCarrierDataNetwork = 1,
        ReachableViaLocalAreaNetwork = 2
    }

    // Unity's order: the game stores languages as ints.
    public enum SystemLanguage {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch,
        English, Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic,
        Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian,
        Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese,
        ChineseSimplified, ChineseTraditional, Unknown
    }
}
