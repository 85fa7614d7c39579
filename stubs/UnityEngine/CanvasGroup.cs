// Stand-in for the Unity engine (UnityEngine.CanvasGroup): only what the game calls.
namespace UnityEngine {
    public sealed class CanvasGroup : Behaviour {
        public float alpha = 1f;
    }
}
