// Stand-in for the Unity engine (UnityEngine.ParticleSystem): only what the game calls.
namespace UnityEngine {
    public enum ParticleSystemStopBehavior {
        StopEmittingAndClear = 0,
        StopEmitting = 1
    }

    /// No particles: the system records whether it plays and its start lifetime.
    public sealed class ParticleSystem : Component {
        public float startLifetime = 5f;

        public bool isPlaying { get; private set; }

        public void Play() {
            isPlaying = true;
        }

        public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior) {
            isPlaying = false;
        }
    }
}
