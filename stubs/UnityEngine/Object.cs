// Stand-in for the Unity engine (UnityEngine.Object): only what the game calls.
using System;
using System.Collections.Generic;

namespace UnityEngine {
    public class Object {
        static int nextId;
        internal readonly int id = ++nextId;
        internal bool destroyed;
        string ownName = "";

        public string name {
            get => this is Component c && (object)c.go != null ? c.go.ownName : ownName;
            set {
                if (this is Component c && (object)c.go != null)
                    c.go.ownName = value;
                else
                    ownName = value;
            }
        }

        public int GetInstanceID() => id;

        public override string ToString() => destroyed ? "null" : name + " (" + GetType().FullName + ")";

        // A destroyed object equals null, as in Unity.
        static bool IsNull(Object o) => (object)o == null || o.destroyed;

        public static bool operator ==(Object x, Object y) {
            bool xn = IsNull(x), yn = IsNull(y);
            if (xn || yn)
                return xn && yn;
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) => !(x == y);

        public static implicit operator bool(Object exists) => !IsNull(exists);

        public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;
        public override int GetHashCode() => id;

        public static T Instantiate<T>(T original) where T : Object {
            return (T)Cloner.Clone(original, null, false, null);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object {
            return (T)Cloner.Clone(original, parent, false, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
            return (T)Cloner.Clone(original, null, false, (position, rotation));
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object {
            return (T)Cloner.Clone(original, parent, false, (position, rotation));
        }

        public static void Destroy(Object obj) => Destroy(obj, 0f);

        public static void Destroy(Object obj, float t) {
            if (IsNull(obj))
                return;
            Engine.QueueDestroy(obj, t);
        }

        public static void DontDestroyOnLoad(Object target) {
            GameObject go = target as GameObject ?? (target as Component)?.go;
            if ((object)go != null)
                go.transform.root.gameObject.dontDestroyOnLoad = true;
        }

        public static T FindObjectOfType<T>() where T : Object {
            foreach (Object o in Engine.FindActive(typeof(T)))
                return (T)o;
            return null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object {
            List<T> list = new List<T>();
            foreach (Object o in Engine.FindActive(typeof(T)))
                list.Add((T)o);
            return list.ToArray();
        }
    }
}
