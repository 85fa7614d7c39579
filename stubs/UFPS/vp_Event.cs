// Replacement for the UFPS event system (vp_*), written from the game's callers: the base of every event.
using System;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// One named event of a vp_EventHandler. Bind/Unbind attach a listener's members named after the event.
/// </summary>
public abstract class vp_Event {
    static readonly Dictionary<Type, Dictionary<string, MemberInfo>> members = new Dictionary<Type, Dictionary<string, MemberInfo>>();

    public string EventName { get; internal set; }

    internal abstract void Bind(object target);
    internal abstract void Unbind(object target);

    /// <summary>The method or property of that name on the target's class chain (most derived first), or null.</summary>
    protected static MemberInfo Member(object target, string name) {
        Type type = target.GetType();
        if (!members.TryGetValue(type, out Dictionary<string, MemberInfo> byName)) {
            byName = new Dictionary<string, MemberInfo>();
            for (Type t = type; t != null; t = t.BaseType) {
                foreach (MemberInfo m in t.GetMembers(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
                    if ((m is MethodInfo || m is PropertyInfo) && !byName.ContainsKey(m.Name)) {
                        byName.Add(m.Name, m);
                    }
                }
            }
            members.Add(type, byName);
        }
        byName.TryGetValue(name, out MemberInfo member);
        return member;
    }

    /// <summary>A delegate of type D on the target's method, or null when the method is missing or has another signature.</summary>
    protected static D Callback<D>(object target, MethodInfo method) where D : Delegate {
        if (method == null) {
            return null;
        }
        return (D)Delegate.CreateDelegate(typeof(D), target, method, false);
    }

    /// <summary>Callbacks of the registered objects, in registration order.</summary>
    protected sealed class Callbacks<D> where D : Delegate {
        readonly List<KeyValuePair<object, D>> list = new List<KeyValuePair<object, D>>();

        public void Add(object target, D callback) {
            if (callback != null) {
                list.Add(new KeyValuePair<object, D>(target, callback));
            }
        }

        public void Remove(object target) {
            list.RemoveAll(p => ReferenceEquals(p.Key, target));
        }

        public D Last {
            get { return list.Count == 0 ? null : list[list.Count - 1].Value; }
        }

        /// <summary>A copy, so that a callback may register or unregister while the others run.</summary>
        public D[] ToArray() {
            return list.ConvertAll(p => p.Value).ToArray();
        }
    }
}
