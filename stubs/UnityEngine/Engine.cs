// Stand-in only (no Unity counterpart): the deterministic frame loop, object lifecycle, messages,
// coroutines and trigger/collision detection of the engine stand-in. Hosts and tests drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {
    public static class Engine {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> toStart = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(Object obj, double due)> destroys = new List<(Object, double)>();
        static Dictionary<(int, int), (Collider a, Collider b, bool trigger)> contacts =
            new Dictionary<(int, int), (Collider, Collider, bool)>();

        internal static bool InStep { get; private set; }

        // ---- frame loop ----

        /// Destroys every object (OnDisable, then OnDestroy, as a scene unload), clears coroutines and
        /// pending destroys/loads, resets Time and Input. Registered scenes and Random are kept.
        public static void Reset() {
            InStep = false;
            DestroyAll(new List<GameObject>(objects));
            foreach (GameObject go in objects)
                MarkDestroyed(go);
            objects.Clear();
            behaviours.Clear();
            toStart.Clear();
            coroutines.Clear();
            destroys.Clear();
            contacts.Clear();
            SceneManager.ClearPending();
            Time.Reset();
            Input.Reset();
        }

        /// One frame of 0.02 s unscaled time: scene loads asked for, Start, fixed steps (FixedUpdate, physics,
        /// trigger/collision messages), Start, Update, coroutines, end-of-frame coroutines, destroys.
        public static void Step() {
            InStep = true;
            try {
                Time.frameCount++;
                Time.unscaledTimeD += Time.FrameTime;
                Time.frameDelta = Time.FrameTime * Time.timeScale;
                Time.timeD += Time.frameDelta;
                SceneManager.RunPending();
                RunStarts();
                if (Time.timeScale > 0f) {
                    while (Time.fixedTimeD + Time.FrameTime <= Time.timeD + 1e-6) {
                        Time.fixedTimeD += Time.FrameTime;
                        Time.inFixedStep = true;
                        try {
                            CallAll(Msg.FixedUpdate);
                            Physics();
                        } finally {
                            Time.inFixedStep = false;
                        }
                    }
                }
                RunStarts();
                CallAll(Msg.Update);
                ResumeCoroutines(UpdateReady);
                ResumeCoroutines(c => c.waitFor is WaitForEndOfFrame);
                RunDestroys();
                objects.RemoveAll(g => g.destroyed);
                behaviours.RemoveAll(b => b.destroyed);
                coroutines.RemoveAll(c => c.done);
            } finally {
                InStep = false;
            }
        }

        /// Steps frames until `seconds` of unscaled time have passed.
        public static void Run(float seconds) {
            int frames = (int)Math.Ceiling(seconds / Time.FrameTime - 1e-4);
            for (int i = 0; i < frames; i++)
                Step();
        }

        public static void ApplicationFocus(bool focus) => SendToActive(Msg.OnApplicationFocus, focus);
        public static void ApplicationPause(bool pause) => SendToActive(Msg.OnApplicationPause, pause);
        public static void Quit() => SendToActive(Msg.OnApplicationQuit, null);

        static void SendToActive(Msg msg, object arg) {
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (!mb.destroyed && mb.awoken && mb.go.activeInHierarchy)
                    Send(mb, msg, arg);
        }

        // ---- messages ----

        internal enum Msg {
            /// <summary>
            /// This loop never sends LateUpdate, OnTriggerStay, OnCollisionStay or OnCollisionExit;
            /// Unity sends all four.
            /// </summary>
            Awake, OnEnable, Start, FixedUpdate, Update, OnDisable, OnDestroy,
            OnTriggerEnter, OnTriggerExit, OnCollisionEnter, OnApplicationFocus, OnApplicationPause, OnApplicationQuit
        }

        static readonly Type[] msgArg = {
            null, null, null, null, null, null, null,
            typeof(Collider), typeof(Collider), typeof(Collision), typeof(bool), typeof(bool), null
        };

        static readonly Dictionary<Type, MethodInfo[]> messageCache = new Dictionary<Type, MethodInfo[]>();

        // The most derived declaration (public or not) of each message; never Reset or OnValidate.
        static MethodInfo[] Messages(Type type) {
            if (messageCache.TryGetValue(type, out MethodInfo[] found))
                return found;
            int n = msgArg.Length;
            found = new MethodInfo[n];
            for (int i = 0; i < n; i++) {
                string name = ((Msg)i).ToString();
                for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject); t = t.BaseType) {
                    MethodInfo withArg = null, noArg = null;
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
                        if (m.Name != name || m.IsGenericMethodDefinition)
                            continue;
                        ParameterInfo[] ps = m.GetParameters();
                        if (ps.Length == 0)
                            noArg = m;
                        else if (ps.Length == 1 && msgArg[i] != null && ps[0].ParameterType == msgArg[i])
                            withArg = m;
                    }
                    if (withArg != null || noArg != null) {
                        found[i] = withArg ?? noArg;
                        break;
                    }
                }
            }
            messageCache[type] = found;
            return found;
        }

        internal static bool Has(Object target, Msg msg) => Messages(target.GetType())[(int)msg] != null;

        // Exceptions are logged, as Unity does, so one failing script doesn't stop the loop.
        internal static object Send(Object target, Msg msg, object arg = null) {
            MethodInfo m = Messages(target.GetType())[(int)msg];
            if (m == null)
                return null;
            try {
                return m.Invoke(target, msgArg[(int)msg] == null || m.GetParameters().Length == 0 ? null : new[] { arg });
            } catch (TargetInvocationException e) {
                Debug.LogException(e.InnerException ?? e, target);
                return null;
            }
        }

        static void CallAll(Msg msg) {
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (mb.started && !mb.destroyed && mb.enabledFlag && Has(mb, msg) && mb.go.activeInHierarchy)
                    Send(mb, msg);
        }

        static void RunStarts() {
            for (int i = 0; i < toStart.Count; i++) {
                MonoBehaviour mb = toStart[i];
                if (mb.destroyed || mb.started || !mb.enabledFlag || !mb.go.activeInHierarchy)
                    continue;
                mb.started = true;
                if (Send(mb, Msg.Start) is IEnumerator routine)
                    StartCoroutine(mb, routine);
            }
            toStart.RemoveAll(mb => mb.started || mb.destroyed);
        }

        // ---- objects and components ----

        internal static void Register(GameObject go) => objects.Add(go);

        internal static IEnumerable<Object> FindActive(Type type) {
            for (int i = 0; i < objects.Count; i++) {
                GameObject go = objects[i];
                if (go.destroyed || !go.activeInHierarchy)
                    continue;
                if (type.IsInstanceOfType(go))
                    yield return go;
                foreach (Component c in go.components)
                    if (!c.destroyed && type.IsInstanceOfType(c))
                        yield return c;
            }
        }

        internal static Component CreateComponent(GameObject go, Type type) {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.go = go;
            go.components.Add(c);
            if (c is MonoBehaviour mb)
                behaviours.Add(mb);
            return c;
        }

        // Required components first; on an active object Awake and OnEnable run at once.
        internal static Component AddComponent(GameObject go, Type type) {
            // A destroyed object gets null here with no error; Unity throws a
            // MissingReferenceException.
            if (go.destroyed)
                return null;
            if (typeof(Transform).IsAssignableFrom(type)) {
                if (type == typeof(RectTransform) && !(go.tr is RectTransform))
                    ReplaceTransform(go);
                return go.tr;
            }
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (req.m_Type0 != null && go.GetComponent(req.m_Type0) == null)
                    AddComponent(go, req.m_Type0);
            Component c = CreateComponent(go, type);
            if (c is MonoBehaviour mb && go.activeInHierarchy)
                Activate(mb);
            return c;
        }

        static void ReplaceTransform(GameObject go) {
            Transform old = go.tr;
            RectTransform rt = new RectTransform();
            rt.go = go;
            rt.localPos = old.localPos;
            rt.localRot = old.localRot;
            rt.localScl = old.localScl;
            rt.parentT = old.parentT;
            if ((object)old.parentT != null)
                old.parentT.children[old.parentT.children.IndexOf(old)] = rt;
            rt.children.AddRange(old.children);
            foreach (Transform child in rt.children)
                child.parentT = rt;
            go.components[go.components.IndexOf(old)] = rt;
            go.tr = rt;
            old.destroyed = true;
        }

        static void Activate(MonoBehaviour mb) {
            if (!mb.awoken) {
                mb.awoken = true;
                toStart.Add(mb);
                Send(mb, Msg.Awake);
            }
            if (mb.enabledFlag && !mb.enableSent && !mb.destroyed && mb.go.activeInHierarchy) {
                mb.enableSent = true;
                Send(mb, Msg.OnEnable);
            }
        }

        static void Deactivate(MonoBehaviour mb) {
            if (mb.enableSent) {
                mb.enableSent = false;
                Send(mb, Msg.OnDisable);
            }
        }

        internal static void EnabledChanged(MonoBehaviour mb) {
            if (!mb.awoken || !mb.go.activeInHierarchy)
                return;
            if (mb.enabledFlag)
                Activate(mb);
            else
                Deactivate(mb);
        }

        internal static void HierarchyActiveChanged(GameObject go, bool wasActive) {
            bool now = go.activeInHierarchy;
            if (now == wasActive)
                return;
            if (now)
                ActivateTree(go.tr);
            else
                DeactivateTree(go.tr, true);
        }

        // Awake/OnEnable for every object of the tree that is active in hierarchy, parents first.
        internal static void ActivateTree(Transform t) {
            if (!t.go.activeInHierarchy)
                return;
            foreach (Component c in t.go.components.ToArray()) {
                if (!t.go.activeInHierarchy)
                    return;
                if (c is MonoBehaviour mb && !mb.destroyed)
                    Activate(mb);
            }
            foreach (Transform child in t.children.ToArray())
                if ((object)child.parentT == t)
                    ActivateTree(child);
        }

        // OnDisable, and coroutines stop, for every object of the tree that was active.
        static void DeactivateTree(Transform t, bool root) {
            if (!root && !t.go.activeSelfFlag)
                return;
            foreach (Component c in t.go.components.ToArray()) {
                if (c is MonoBehaviour mb && !mb.destroyed) {
                    StopAllCoroutines(mb);
                    Deactivate(mb);
                }
            }
            foreach (Transform child in t.children.ToArray())
                DeactivateTree(child, false);
        }

        // ---- destroying ----

        internal static void QueueDestroy(Object obj, float t) => destroys.Add((obj, Time.timeD + t));

        static void RunDestroys() {
            for (int i = 0; i < destroys.Count; i++) {
                if (destroys[i].due > Time.timeD + 1e-6)
                    continue;
                Object obj = destroys[i].obj;
                destroys.RemoveAt(i--);
                if (!obj.destroyed)
                    DestroyNow(obj);
            }
        }

        internal static void DestroyNow(Object obj) {
            if (obj is GameObject go) {
                DestroyAll(new List<GameObject> { go });
            } else if (obj is Transform) {
                Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
            } else if (obj is Component c) {
                if (c is MonoBehaviour mb) {
                    StopAllCoroutines(mb);
                    if (mb.go.activeInHierarchy)
                        Deactivate(mb);
                    if (mb.awoken)
                        Send(mb, Msg.OnDestroy);
                }
                c.go.components.Remove(c);
                c.destroyed = true;
            } else {
                // Other objects, ScriptableObjects included, are only marked destroyed here, with
                // no OnDisable or OnDestroy; Unity sends both to a destroyed ScriptableObject.
                obj.destroyed = true;
            }
        }

        // Like a scene unload: OnDisable for all, then OnDestroy for all, then the objects are gone.
        static void DestroyAll(List<GameObject> roots) {
            List<GameObject> all = new List<GameObject>();
            foreach (GameObject go in roots)
                if (!go.destroyed && !go.dying)
                    Collect(go.tr, all);
            foreach (GameObject go in all)
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour mb) {
                        StopAllCoroutines(mb);
                        Deactivate(mb);
                    }
            foreach (GameObject go in all)
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed)
                        Send(mb, Msg.OnDestroy);
            foreach (GameObject go in roots) {
                Transform p = go.tr.parentT;
                if ((object)p != null && !p.go.dying)
                    p.children.Remove(go.tr);
            }
            foreach (GameObject go in all)
                MarkDestroyed(go);
        }

        static void Collect(Transform t, List<GameObject> all) {
            t.go.dying = true;
            all.Add(t.go);
            foreach (Transform child in t.children)
                if (!child.go.dying)
                    Collect(child, all);
        }

        static void MarkDestroyed(GameObject go) {
            foreach (Component c in go.components) {
                c.destroyed = true;
                if (c is MonoBehaviour mb)
                    StopAllCoroutines(mb);
            }
            go.destroyed = true;
        }

        /// For LoadScene(Single): every object not kept by DontDestroyOnLoad.
        internal static void DestroyScene() {
            List<GameObject> roots = new List<GameObject>();
            foreach (GameObject go in objects)
                if (!go.destroyed && (object)go.tr.parentT == null && !go.dontDestroyOnLoad)
                    roots.Add(go);
            DestroyAll(roots);
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine) {
            if (routine == null) {
                Debug.LogError("Coroutine 'routine' is null");
                return null;
            }
            if (mb.destroyed || !mb.go.activeInHierarchy) {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(mb, routine);
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopCoroutine(MonoBehaviour mb, IEnumerator routine) {
            foreach (Coroutine c in coroutines)
                if (!c.done && c.owner == (object)mb && c.routine == routine) {
                    c.done = true;
                    return;
                }
        }

        internal static void StopCoroutine(Coroutine routine) {
            if (routine != null)
                routine.done = true;
        }

        internal static void StopAllCoroutines(MonoBehaviour mb) {
            foreach (Coroutine c in coroutines)
                if (c.owner == (object)mb)
                    c.done = true;
        }

        // Runs the coroutine up to its next yield; a nested IEnumerator runs at once, inside it.
        static void Advance(Coroutine c) {
            c.lastFrame = Time.frameCount;
            c.waitFor = null;
            while (!c.done) {
                IEnumerator top = c.stack.Peek();
                bool moved;
                try {
                    moved = top.MoveNext();
                } catch (Exception e) {
                    Debug.LogException(e, c.owner);
                    c.done = true;
                    return;
                }
                if (c.done)
                    return;
                if (!moved) {
                    c.stack.Pop();
                    if (c.stack.Count == 0) {
                        c.done = true;
                        foreach (Coroutine w in coroutines.ToArray())
                            if (!w.done && w.waitFor == c)
                                Advance(w);
                        return;
                    }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) {
                    c.stack.Push(nested);
                    continue;
                }
                c.waitFor = y;
                if (y is WaitForSeconds w1)
                    c.waitUntil = Time.timeD + w1.seconds;
                return;
            }
        }

        static bool UpdateReady(Coroutine c) {
            if (c.lastFrame == Time.frameCount)
                return false;
            switch (c.waitFor) {
                case WaitForSeconds _: return Time.timeD + 1e-6 >= c.waitUntil;
                case WaitForEndOfFrame _: return false;
                case Coroutine other: return other.done;
                case AsyncOperation op: return op.isDone;
                // Any other yielded value resumes at the next Update pass, so nothing here waits
                // for a fixed step as Unity's WaitForFixedUpdate does.
                default: return true;
            }
        }

        static void ResumeCoroutines(Func<Coroutine, bool> ready) {
            foreach (Coroutine c in coroutines.ToArray())
                if (!c.done && ready(c))
                    Advance(c);
        }

        // ---- physics ----

        // Rigidbodies move by velocity; then each rigidbody's colliders are tested against all other colliders.
        static void Physics() {
            List<Collider> all = new List<Collider>();
            foreach (GameObject go in objects.ToArray()) {
                if (go.destroyed || !go.activeInHierarchy)
                    continue;
                foreach (Component c in go.components) {
                    if (c is Rigidbody rb && !rb.isKinematic)
                        go.tr.position += rb.velocity * Time.fixedDeltaTime;
                    else if (c is Collider col && col.enabled)
                        all.Add(col);
                }
            }
            int n = all.Count;
            Rigidbody[] rbs = new Rigidbody[n];
            Bounds[] bounds = new Bounds[n];
            for (int i = 0; i < n; i++) {
                rbs[i] = all[i].attachedRigidbody;
                bounds[i] = all[i].bounds;
            }
            var now = new Dictionary<(int, int), (Collider a, Collider b, bool trigger)>();
            for (int i = 0; i < n; i++) {
                if ((object)rbs[i] == null)
                    continue;
                for (int j = 0; j < n; j++) {
                    if (i == j || ReferenceEquals(rbs[i], rbs[j]) || ((object)rbs[j] != null && j < i))
                        continue;
                    // No layer collision matrix or ignored pairs are checked; Unity skips pairs
                    // whose layers are set not to collide.
                    Collider a = all[i], b = all[j];
                    bool trigger = a.isTrigger || b.isTrigger;
                    if (!trigger && rbs[i].isKinematic && ((object)rbs[j] == null || rbs[j].isKinematic))
                        continue;
                    // Overlap is judged by the colliders' bounds boxes alone; Unity tests their
                    // real shapes, so two spheres whose boxes meet only at the corners touch here
                    // but not in Unity.
                    if (!bounds[i].Intersects(bounds[j]))
                        continue;
                    var key = a.id < b.id ? (a.id, b.id) : (b.id, a.id);
                    now[key] = (a, b, trigger);
                    if (contacts.ContainsKey(key))
                        continue;
                    if (trigger) {
                        SendContact(a, Msg.OnTriggerEnter, b);
                        SendContact(b, Msg.OnTriggerEnter, a);
                    } else {
                        Bounds x = bounds[i], y = bounds[j];
                        // The one contact point is the centre of the two boxes' overlap; Unity
                        // reports points on the colliders' actual surfaces.
                        Vector3 point = (Vector3.Max(x.min, y.min) + Vector3.Min(x.max, y.max)) * 0.5f;
                        SendContact(a, Msg.OnCollisionEnter, MakeCollision(b, point));
                        SendContact(b, Msg.OnCollisionEnter, MakeCollision(a, point));
                    }
                }
            }
            // A trigger contact also ends here when a collider is disabled, deactivated or
            // destroyed, so OnTriggerExit can still reach a side on an active object; Unity sends
            // no OnTriggerExit in those cases.
            foreach (var e in contacts)
                if (e.Value.trigger && !now.ContainsKey(e.Key)) {
                    SendContact(e.Value.a, Msg.OnTriggerExit, e.Value.b);
                    SendContact(e.Value.b, Msg.OnTriggerExit, e.Value.a);
                }
            contacts = now;
        }

        static Collision MakeCollision(Collider other, Vector3 point) {
            return new Collision { other = other, contactPoints = new[] { new ContactPoint { m_Point = point } } };
        }

        // To the collider's own object and, if different, its rigidbody's object (disabled scripts too, as Unity).
        static void SendContact(Collider self, Msg msg, object arg) {
            if (self.destroyed)
                return;
            GameObject own = self.go;
            Rigidbody rb = self.attachedRigidbody;
            SendToObject(own, msg, arg);
            if ((object)rb != null && !ReferenceEquals(rb.go, own))
                SendToObject(rb.go, msg, arg);
        }

        static void SendToObject(GameObject go, Msg msg, object arg) {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed && Has(mb, msg) && go.activeInHierarchy)
                    Send(mb, msg, arg);
        }
    }
}
