// Stand-in for the Unity engine (UnityEngine.Audio.AudioMixer, AudioMixerGroup): only what the game calls.
namespace UnityEngine.Audio {
    /// No mixing: an exposed parameter that is set does nothing.
    public class AudioMixer : Object {
        public bool SetFloat(string name, float value) => true;
    }

    public class AudioMixerGroup : Object {
        /// Stand-in: a group of the given mixer.
        public AudioMixerGroup(AudioMixer mixer) {
            audioMixer = mixer;
        }

        public AudioMixer audioMixer { get; }
    }
}
