// Stand-in for the Unity engine (UnityEngine.Texture2D, ImageConversion): only what the game calls.
namespace UnityEngine {
    public sealed class Texture2D : Object {
        public readonly int width;
        public readonly int height;

        public Texture2D(int width, int height) {
            this.width = width;
            this.height = height;
        }

        /// Stand-in: the bytes last given to LoadImage (not decoded).
        public byte[] ImageData { get; internal set; }
    }

    public static class ImageConversion {
        public static bool LoadImage(this Texture2D tex, byte[] data) {
            tex.ImageData = data;
            return true;
        }
    }
}
