// Stand-in for the Unity engine (UnityEngine.Audio.AudioMixer, AudioMixerGroup): only what the game calls.
using System.Collections.Generic;

namespace UnityEngine.Audio {
    /// No mixing: exposed parameters are stored so that they can be read back.
    public class AudioMixer : Object {
        private readonly Dictionary<string, float> values = new Dictionary<string, float>();

        public bool SetFloat(string name, float value) {
            values[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) => values.TryGetValue(name, out value);
    }

    public class AudioMixerGroup : Object {
        /// Stand-in: a group of the given mixer.
        public AudioMixerGroup(AudioMixer mixer) {
            audioMixer = mixer;
        }

        public AudioMixer audioMixer { get; }
    }
}
