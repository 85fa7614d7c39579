// Stand-in for the Unity engine (UnityEngine.Handheld): only what the game calls.
namespace UnityEngine {
    public sealed class Handheld {
        public static void Vibrate() {
            System.Console.WriteLine("[Vibrate]");
        }
    }
}
