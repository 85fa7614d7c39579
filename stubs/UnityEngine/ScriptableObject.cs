// Stand-in for the Unity engine (UnityEngine.ScriptableObject): only what the game calls.
using System;

namespace UnityEngine {
    public class ScriptableObject : Object {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));

        public static ScriptableObject CreateInstance(Type type) {
            ScriptableObject so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.name = "";
            Engine.Send(so, Engine.Msg.Awake);
            Engine.Send(so, Engine.Msg.OnEnable);
            return so;
        }
    }
}
