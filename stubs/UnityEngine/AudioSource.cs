// Stand-in for the Unity engine (UnityEngine.AudioSource, AudioClip): only what the game calls.
namespace UnityEngine {
    public sealed class AudioClip : Object {
        /// Stand-in: a named placeholder clip (no samples).
        public AudioClip(string name) {
            this.name = name;
        }
    }

    /// No audio output: the source records what it would play.
    public sealed class AudioSource : Behaviour {
        public AudioClip clip;
        public bool mute;

        private bool playing;

        /// Stand-in: the last clip played (by Play or PlayOneShot); settable so a test can clear it.
        public AudioClip LastClip { get; set; }

        /// Stand-in: true between Pause and UnPause.
        public bool isPaused { get; private set; }

        public bool isPlaying => playing && !isPaused;

        public void Play() {
            if (!CanPlay())
                return;
            playing = true;
            isPaused = false;
            LastClip = clip;
        }

        public void PlayOneShot(AudioClip clip) {
            if (CanPlay())
                LastClip = clip;
        }

        public void Stop() {
            playing = false;
            isPaused = false;
        }

        public void Pause() {
            isPaused = true;
        }

        public void UnPause() {
            isPaused = false;
        }

        // Unity refuses to play a disabled source ("Can not play a disabled audio source").
        private bool CanPlay() => enabled && gameObject.activeInHierarchy;
    }
}
