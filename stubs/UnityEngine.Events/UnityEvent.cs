// Stand-in for the Unity engine (UnityEngine.Events.UnityEvent): only what the game calls.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events {
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    /// Holds runtime listeners (AddListener), which Instantiate does not copy, as in Unity.
    [Serializable]
    public abstract class UnityEventBase {
        [NonSerialized] private List<Delegate> calls;

        private List<Delegate> Calls => calls ?? (calls = new List<Delegate>());

        public void RemoveAllListeners() {
            Calls.Clear();
        }

        protected void AddCall(Delegate call) {
            Calls.Add(call);
        }

        protected void RemoveCall(Delegate call) {
            Calls.Remove(call);
        }

        // A listener added or removed while invoking takes effect from the next Invoke.
        protected Delegate[] CallsToInvoke() => Calls.ToArray();
    }

    [Serializable]
    public class UnityEvent : UnityEventBase {
        public void AddListener(UnityAction call) => AddCall(call);

        /// <summary>
        /// Calls only runtime listeners; Unity also calls listeners set in the inspector.
        /// </summary>
        public void Invoke() {
            foreach (UnityAction call in CallsToInvoke())
                call();
        }
    }

    [Serializable]
    public abstract class UnityEvent<T0> : UnityEventBase {
        public void AddListener(UnityAction<T0> call) => AddCall(call);

        public void Invoke(T0 arg0) {
            foreach (UnityAction<T0> call in CallsToInvoke())
                call(arg0);
        }
    }
}
