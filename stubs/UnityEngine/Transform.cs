// Stand-in for the Unity engine (UnityEngine.Transform and UnityEngine.RectTransform): only what the game calls.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
    public class Transform : Component, IEnumerable {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 localPos;
        internal Quaternion localRot = Quaternion.identity;
        internal Vector3 localScl = Vector3.one;

        internal Transform() { }

        public Vector3 localPosition {
            get => localPos;
            set => localPos = value;
        }

        public Quaternion localRotation {
            get => localRot;
            set => localRot = value;
        }

        public Vector3 localScale {
            get => localScl;
            set => localScl = value;
        }

        public Vector3 localEulerAngles {
            get => localRot.eulerAngles;
            set => localRot = Quaternion.Euler(value);
        }

        public Vector3 position {
            get => (object)parentT == null ? localPos : parentT.TransformPoint(localPos);
            set => localPos = (object)parentT == null ? value : parentT.InverseTransformPoint(value);
        }

        public Quaternion rotation {
            get => (object)parentT == null ? localRot : parentT.rotation * localRot;
            set => localRot = (object)parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value;
        }

        public Vector3 eulerAngles {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value);
        }

        public Vector3 lossyScale => (object)parentT == null ? localScl : Vector3.Scale(parentT.lossyScale, localScl);

        public void SetPositionAndRotation(Vector3 position, Quaternion rotation) {
            this.position = position;
            this.rotation = rotation;
        }

        public Vector3 TransformPoint(Vector3 p) {
            Vector3 q = localPos + localRot * Vector3.Scale(localScl, p);
            return (object)parentT == null ? q : parentT.TransformPoint(q);
        }

        public Vector3 InverseTransformPoint(Vector3 p) {
            if ((object)parentT != null)
                p = parentT.InverseTransformPoint(p);
            Vector3 q = Quaternion.Inverse(localRot) * (p - localPos);
            return new Vector3(Div(q.x, localScl.x), Div(q.y, localScl.y), Div(q.z, localScl.z));
        }

        static float Div(float a, float b) => b == 0f ? 0f : a / b;

        public Transform parent {
            get => parentT;
            set => SetParent(value, true);
        }

        public Transform root {
            get {
                Transform t = this;
                while ((object)t.parentT != null)
                    t = t.parentT;
                return t;
            }
        }

        public void SetParent(Transform p) => SetParent(p, true);

        public void SetParent(Transform p, bool worldPositionStays) {
            if ((object)p != null && p.destroyed)
                p = null;
            if (ReferenceEquals(p, parentT))
                return;
            for (Transform t = p; (object)t != null; t = t.parentT)
                if (ReferenceEquals(t, this))
                    return;
            bool wasActive = go.activeInHierarchy;
            Vector3 pos = position;
            Quaternion rot = rotation;
            Vector3 scale = lossyScale;
            parentT?.children.Remove(this);
            parentT = p;
            p?.children.Add(this);
            if (worldPositionStays) {
                position = pos;
                rotation = rot;
                Vector3 ps = (object)p == null ? Vector3.one : p.lossyScale;
                localScl = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            Engine.HierarchyActiveChanged(go, wasActive);
        }

        // Without messages (Instantiate builds the copy first).
        internal void SetParentRaw(Transform p) {
            parentT = p;
            p.children.Add(this);
        }

        /// <summary>
        /// An index out of range throws the list's ArgumentOutOfRangeException in this stub, where
        /// Unity throws a UnityException.
        /// </summary>
        public Transform GetChild(int index) => children[index];

        public IEnumerator GetEnumerator() => new List<Transform>(children).GetEnumerator();
    }

    // anchoredPosition is kept as localPosition.xy (anchors at the parent's pivot, Unity's default).
    public sealed class RectTransform : Transform {
        internal Vector2 sizeDeltaValue = new Vector2(100f, 100f);

        internal RectTransform() { }

        public Vector2 anchoredPosition {
            get => new Vector2(localPos.x, localPos.y);
            set => localPos = new Vector3(value.x, value.y, localPos.z);
        }

        public Vector2 sizeDelta {
            get => sizeDeltaValue;
            set => sizeDeltaValue = value;
        }
    }
}
