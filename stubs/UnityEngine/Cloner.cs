// Stand-in only: Unity's serialization rules, used by Object.Instantiate (Cloner) and JsonUtility.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine {
    static class Serialization {
        static readonly Dictionary<Type, FieldInfo[]> cache = new Dictionary<Type, FieldInfo[]>();

        // Serialized fields, base class first: public (not [NonSerialized]) or [SerializeField];
        // not static, readonly or const, and of a type Unity can serialize.
        internal static FieldInfo[] Fields(Type type) {
            if (cache.TryGetValue(type, out FieldInfo[] found))
                return found;
            List<FieldInfo> list = new List<FieldInfo>();
            List<Type> chain = new List<Type>();
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                chain.Insert(0, t);
            foreach (Type t in chain)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && CanSerialize(f.FieldType, true))
                        list.Add(f);
            found = list.ToArray();
            cache[type] = found;
            return found;
        }

        internal static bool IsList(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);

        static bool CanSerialize(Type t, bool allowCollection) {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t))
                return true;
            if (t.IsArray)
                return allowCollection && t.GetArrayRank() == 1 && CanSerialize(t.GetElementType(), false);
            if (IsList(t))
                return allowCollection && CanSerialize(t.GetGenericArguments()[0], false);
            // Interface and abstract field types are never copied here; Unity copies them when the
            // field has [SerializeReference], which this code does not look for.
            if (typeof(Delegate).IsAssignableFrom(t) || t.IsAbstract || t.IsInterface || t.IsGenericTypeDefinition || t.IsPointer)
                return false;
            if (t.Namespace != null && t.Namespace.StartsWith("System"))
                return false;
            return t.Assembly == typeof(Object).Assembly || t.IsDefined(typeof(SerializableAttribute), false);
        }

        internal static object New(Type t) {
            return t.IsValueType || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
        }
    }

    static class Cloner {
        internal static Object Clone(Object original, Transform parent, bool worldSpace, (Vector3 pos, Quaternion rot)? pose) {
            if (original == null)
                throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<object, Object>(ReferenceEqualityComparer.Instance);
            if (original is ScriptableObject so) {
                ScriptableObject copy = (ScriptableObject)Serialization.New(so.GetType());
                CopyFields(so, copy, map);
                copy.name = so.name + "(Clone)";
                Engine.Send(copy, Engine.Msg.Awake);
                Engine.Send(copy, Engine.Msg.OnEnable);
                return copy;
            }
            GameObject src = original as GameObject ?? ((Component)original).go;
            List<(Component, Component)> pairs = new List<(Component, Component)>();
            Transform rt = CloneTree(src.tr, map, pairs);
            GameObject root = rt.go;
            root.activeSelfFlag = false;
            foreach ((Component from, Component to) in pairs)
                CopyFields(from, to, map);
            root.name = src.name + "(Clone)";
            if ((object)parent != null && !parent.destroyed)
                rt.SetParentRaw(parent);
            else
                parent = null;
            if (pose.HasValue) {
                rt.position = pose.Value.pos;
                rt.rotation = pose.Value.rot;
            } else if (parent == null || worldSpace) {
                rt.position = src.tr.position;
                rt.rotation = src.tr.rotation;
            }
            root.activeSelfFlag = src.activeSelfFlag;
            Engine.ActivateTree(rt);
            return map[original];
        }

        // The copied objects and components, no messages yet; the root is inactive meanwhile.
        static Transform CloneTree(Transform t, Dictionary<object, Object> map, List<(Component, Component)> pairs) {
            GameObject g = new GameObject(t.go.name, t is RectTransform, map.Count == 0 ? false : t.go.activeSelfFlag);
            g.tag = t.go.tag;
            map[t.go] = g;
            map[t] = g.tr;
            g.tr.localPos = t.localPos;
            g.tr.localRot = t.localRot;
            g.tr.localScl = t.localScl;
            if (t is RectTransform r)
                ((RectTransform)g.tr).sizeDeltaValue = r.sizeDeltaValue;
            foreach (Component c in t.go.components) {
                if (c is Transform || c.destroyed)
                    continue;
                Component copy = Engine.CreateComponent(g, c.GetType());
                if (c is Behaviour b)
                    ((Behaviour)copy).enabledFlag = b.enabledFlag;
                map[c] = copy;
                pairs.Add((c, copy));
            }
            foreach (Transform child in t.children)
                CloneTree(child, map, pairs).SetParentRaw(g.tr);
            return g.tr;
        }

        static void CopyFields(object from, object to, Dictionary<object, Object> map, int depth = 0) {
            foreach (FieldInfo f in Serialization.Fields(from.GetType()))
                f.SetValue(to, CopyValue(f.GetValue(from), f.FieldType, map, depth));
        }

        // References into the copied hierarchy point at the copies; plain [Serializable] values are deep copies
        // (null ones become new instances, as Unity's serializer does; depth limit 10).
        static object CopyValue(object value, Type type, Dictionary<object, Object> map, int depth) {
            if (typeof(Object).IsAssignableFrom(type))
                return value != null && map.TryGetValue(value, out Object copy) ? copy : value;
            if (type == typeof(string))
                return value ?? "";
            if (type.IsValueType)
                return value;
            // Past this depth a value comes back null with no message; Unity also logs a warning
            // that the serialization depth limit was exceeded.
            if (depth > 10)
                return null;
            if (type.IsArray) {
                Type e = type.GetElementType();
                Array a = (Array)value;
                Array r = Array.CreateInstance(e, a == null ? 0 : a.Length);
                for (int i = 0; i < r.Length; i++)
                    r.SetValue(CopyValue(a.GetValue(i), e, map, depth + 1), i);
                return r;
            }
            if (Serialization.IsList(type)) {
                Type e = type.GetGenericArguments()[0];
                IList r = (IList)Activator.CreateInstance(type);
                if (value != null)
                    foreach (object x in (IList)value)
                        r.Add(CopyValue(x, e, map, depth + 1));
                return r;
            }
            object inst = Serialization.New(type);
            if (value != null)
                CopyFields(value, inst, map, depth + 1);
            return inst;
        }
    }
}
