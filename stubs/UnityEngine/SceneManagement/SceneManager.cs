// Stand-in for the Unity engine (UnityEngine.SceneManagement): scenes are code the game registers by build index.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement {
    public enum LoadSceneMode {
        Single = 0,
        Additive = 1
    }

    public static class SceneManager {
        static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        static readonly List<(int, LoadSceneMode, AsyncOperation)> pending = new List<(int, LoadSceneMode, AsyncOperation)>();

        /// Stand-in only: the code that builds scene buildIndex.
        public static void Register(int buildIndex, Action build) => builders[buildIndex] = build;

        public static void LoadScene(int sceneBuildIndex) => LoadScene(sceneBuildIndex, LoadSceneMode.Single);

        // As in Unity, a load asked for during a frame happens at the start of the next one;
        // outside Engine.Step (the host, tests) it happens at once.
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) => Request(sceneBuildIndex, mode, Engine.InStep);

        // Always at the start of the next frame (Unity never completes it within the call).
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode) => Request(sceneBuildIndex, mode, true);

        static AsyncOperation Request(int index, LoadSceneMode mode, bool later) {
            if (!builders.ContainsKey(index))
                throw new ArgumentException("Scene with build index " + index + " is not registered");
            AsyncOperation op = new AsyncOperation();
            if (later)
                pending.Add((index, mode, op));
            else
                Load(index, mode, op);
            return op;
        }

        internal static void RunPending() {
            while (pending.Count > 0) {
                var (index, mode, op) = pending[0];
                pending.RemoveAt(0);
                Load(index, mode, op);
            }
        }

        internal static void ClearPending() => pending.Clear();

        static void Load(int index, LoadSceneMode mode, AsyncOperation op) {
            if (mode == LoadSceneMode.Single)
                Engine.DestroyScene();
            builders[index]();
            op.isDone = true;
        }
    }
}

namespace UnityEngine {
    public class AsyncOperation : YieldInstruction {
        public bool isDone { get; internal set; }
    }
}
