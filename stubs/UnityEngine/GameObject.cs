// Stand-in for the Unity engine (UnityEngine.GameObject): only what the game calls.
using System;
using System.Collections.Generic;

namespace UnityEngine {
    /// <summary>
    /// Keeps an object's components in a list that starts with its Transform (a RectTransform when
    /// that type is asked for), registers the object with Engine when it is made, and answers
    /// component lookups by walking the Transform tree while skipping destroyed components.
    /// </summary>
    public sealed class GameObject : Object {
        internal readonly List<Component> components = new List<Component>();
        internal Transform tr;
        internal bool activeSelfFlag = true;
        internal bool dontDestroyOnLoad;
        internal bool dying;

        /// <summary>
        /// Any string is taken as a tag in this stub, while Unity throws when the tag is not
        /// defined.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, typeof(Transform)) { }

        public GameObject(string name, params Type[] components) : this(name, Array.IndexOf(components, typeof(RectTransform)) >= 0, true) {
            foreach (Type t in components)
                AddComponent(t);
        }

        internal GameObject(string name, bool rect, bool active) {
            this.name = name;
            activeSelfFlag = active;
            tr = rect ? new RectTransform() : new Transform();
            tr.go = this;
            components.Add(tr);
            Engine.Register(this);
        }

        public GameObject gameObject => this;
        public Transform transform => tr;

        public bool activeSelf => activeSelfFlag;

        public bool activeInHierarchy {
            get {
                for (Transform t = tr; (object)t != null; t = t.parentT)
                    if (!t.go.activeSelfFlag)
                        return false;
                return !destroyed;
            }
        }

        public void SetActive(bool value) {
            if (activeSelfFlag == value || destroyed)
                return;
            bool was = activeInHierarchy;
            activeSelfFlag = value;
            Engine.HierarchyActiveChanged(this, was);
        }

        public bool CompareTag(string tag) => this.tag == tag;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType) => Engine.AddComponent(this, componentType);

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        public Component GetComponent(Type type) {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c) && !c.destroyed)
                    return c;
            return null;
        }

        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);

        public T GetComponentInChildren<T>(bool includeInactive) {
            T[] all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default;
        }

        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);

        // Depth first, self first; only objects active in hierarchy unless includeInactive.
        public T[] GetComponentsInChildren<T>(bool includeInactive) {
            List<T> list = new List<T>();
            Collect(tr, includeInactive, list);
            return list.ToArray();
        }

        static void Collect<T>(Transform t, bool includeInactive, List<T> list) {
            if (!includeInactive && !t.go.activeInHierarchy)
                return;
            foreach (Component c in t.go.components)
                if (c is T x && !c.destroyed)
                    list.Add(x);
            foreach (Transform child in t.children)
                Collect(child, includeInactive, list);
        }

        public T GetComponentInParent<T>() => GetComponentInParent<T>(false);

        public T GetComponentInParent<T>(bool includeInactive) {
            for (Transform t = tr; (object)t != null; t = t.parentT) {
                if (!includeInactive && !t.go.activeInHierarchy)
                    continue;
                T c = t.go.GetComponent<T>();
                if (c != null)
                    return c;
            }
            return default;
        }
    }
}
