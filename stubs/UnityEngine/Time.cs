// Stand-in for the Unity engine (UnityEngine.Time): driven by Engine.Step (a fixed 0.02 s frame).
namespace UnityEngine {
    /// <summary>
    /// fixedDeltaTime is fixed at 0.02 s with no setter, unlike Unity, where scripts can set it.
    /// </summary>
    public static class Time {
        internal const float FrameTime = 0.02f;
        internal static double timeD, unscaledTimeD, fixedTimeD;
        internal static float frameDelta;
        internal static bool inFixedStep;

        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime => FrameTime;
        public static float deltaTime => inFixedStep ? FrameTime : frameDelta;
        public static float time => (float)(inFixedStep ? fixedTimeD : timeD);
        public static float unscaledTime => (float)unscaledTimeD;
        public static int frameCount { get; internal set; }

        internal static void Reset() {
            timeD = unscaledTimeD = fixedTimeD = 0;
            frameDelta = 0f;
            inFixedStep = false;
            timeScale = 1f;
            frameCount = 0;
        }
    }
}
