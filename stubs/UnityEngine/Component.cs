// Stand-in for the Unity engine (UnityEngine.Component and UnityEngine.Behaviour): only what the game calls.
using System;

namespace UnityEngine {
    public class Component : Object {
        internal GameObject go;

        /// <summary>
        /// Still returns the object after the component is destroyed; Unity then throws a
        /// MissingReferenceException.
        /// </summary>
        public GameObject gameObject => go;
        public Transform transform => go.tr;

        public string tag {
            get => go.tag;
            // Any tag is accepted here; Unity throws for a tag that is not defined.
            set => go.tag = value;
        }

        public bool CompareTag(string tag) => go.tag == tag;

        public T GetComponent<T>() => go.GetComponent<T>();
        public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
        public T GetComponentInChildren<T>(bool includeInactive) => go.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>() => go.GetComponentsInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive) => go.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => go.GetComponentInParent<T>();
    }

    public class Behaviour : Component {
        internal bool enabledFlag = true;

        // Enabling/disabling a MonoBehaviour on an active object sends OnEnable/OnDisable.
        public bool enabled {
            get => enabledFlag;
            set {
                if (enabledFlag == value)
                    return;
                enabledFlag = value;
                if (this is MonoBehaviour mb && !destroyed)
                    Engine.EnabledChanged(mb);
            }
        }
    }
}
