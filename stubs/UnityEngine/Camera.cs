// Stand-in for the Unity engine (UnityEngine.Camera): only what the game calls.
namespace UnityEngine {
    /// No rendering: an orthographic camera looking along +z, 5 world units from the screen centre to its top edge.
    public sealed class Camera : Behaviour {
        private const float OrthographicSize = 5f;

        public Color backgroundColor;

        /// The first enabled camera tagged "MainCamera", else the first enabled one.
        public static Camera main {
            get {
                Camera any = null;
                foreach (Camera c in FindObjectsOfType<Camera>()) {
                    if (!c.enabled)
                        continue;
                    if (c.CompareTag("MainCamera"))
                        return c;
                    if ((object)any == null)
                        any = c;
                }
                return any;
            }
        }

        public Vector3 ViewportToScreenPoint(Vector3 position) {
            return new Vector3(position.x * Screen.width, position.y * Screen.height, position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position) {
            float pixelsPerUnit = Screen.height / (2f * OrthographicSize);
            Vector3 d = position - transform.position;
            return new Vector3(Screen.width / 2f + d.x * pixelsPerUnit, Screen.height / 2f + d.y * pixelsPerUnit, d.z);
        }
    }
}
