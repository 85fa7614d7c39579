// Stand-in for the Unity engine (UnityEngine.Sprite, Font): only what the game calls.
namespace UnityEngine {
    public sealed class Sprite : Object {
        /// Stand-in: a named placeholder sprite (no texture).
        public Sprite(string name) {
            this.name = name;
        }
    }

    public sealed class Font : Object {
        public Font(string name) {
            this.name = name;
        }
    }
}
