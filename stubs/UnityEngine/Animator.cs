// Stand-in for the Unity engine (UnityEngine.Animator, AnimationClip, AnimatorControllerParameter): only what the game calls.
using System;
using System.Collections.Generic;

namespace UnityEngine {
    public sealed class AnimationClip : Object {
        /// Stand-in: a named placeholder clip (its name is the state Animator.Play is given).
        public AnimationClip(string name) {
            this.name = name;
        }
    }

    public enum AnimatorControllerParameterType {
        Float = 1,
        Int = 3,
        Bool = 4,
        Trigger = 9
    }

    [Serializable]
    public sealed class AnimatorControllerParameter {
        public string name;
        public AnimatorControllerParameterType type;
    }

    /// No animation runs: the animator holds its parameters' values and the last state played (printed).
    public class Animator : Behaviour {
        [SerializeField] private List<AnimatorControllerParameter> parameters = new List<AnimatorControllerParameter>();
        private readonly Dictionary<string, float> values = new Dictionary<string, float>();

        /// Stand-in: the controller's parameters are declared by the start, in order.
        public void AddParameter(string name, AnimatorControllerParameterType type) {
            parameters.Add(new AnimatorControllerParameter { name = name, type = type });
        }

        /// Stand-in: the last state name given to Play (null before any).
        public string LastPlayed { get; private set; }

        public int parameterCount => parameters.Count;

        public AnimatorControllerParameter GetParameter(int index) => parameters[index];

        public bool GetBool(string name) => Get(name) != 0f;
        public float GetFloat(string name) => Get(name);

        public void SetBool(string name, bool value) => Set(name, value ? 1f : 0f);
        public void SetFloat(string name, float value) => Set(name, value);

        public void Play(string stateName) {
            LastPlayed = stateName;
            Debug.Log("Animator " + name + ": play " + stateName);
        }

        // Unity warns and ignores a parameter the controller does not have.
        private float Get(string name) {
            return name != null && values.TryGetValue(name, out float v) ? v : 0f;
        }

        private void Set(string name, float value) {
            if (parameters.Exists(p => p.name == name))
                values[name] = value;
        }
    }
}
