// Stand-in for the Unity engine (UnityEngine.Input): the mouse, driven by the host/tests through Press/Move/Release.
namespace UnityEngine {
    public static class Input {
        static bool held;
        static int downFrame = -1, upFrame = -1;

        public static Vector3 mousePosition { get; private set; }

        // Down/Up are seen during the next Engine.Step only.
        public static bool GetMouseButtonDown(int button) => button == 0 && downFrame == Time.frameCount;
        public static bool GetMouseButtonUp(int button) => button == 0 && upFrame == Time.frameCount;
        public static bool GetMouseButton(int button) => button == 0 && (held || downFrame == Time.frameCount);

        /// Stand-in only: the button goes down at pos.
        public static void Press(Vector3 pos) {
            mousePosition = pos;
            held = true;
            downFrame = Time.frameCount + 1;
        }

        /// Stand-in only: the pointer moves to pos.
        public static void Move(Vector3 pos) => mousePosition = pos;

        /// Stand-in only: the button goes up.
        public static void Release() {
            held = false;
            upFrame = Time.frameCount + 1;
        }

        internal static void Reset() {
            held = false;
            downFrame = upFrame = -1;
            mousePosition = Vector3.zero;
        }
    }
}
