// Stand-in for UnityEngine.SceneManagement: the scenes of the build settings, which the host
// registers in order, each naming the MonoBehaviour classes of its root objects.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
    public delegate void UnityAction<T0>(T0 arg0);
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        private static readonly List<(string name, string[] roots)> _build = new List<(string, string[])>();
        private static readonly List<(int index, AsyncOperation op)> _pending = new List<(int, AsyncOperation)>();
        private static Scene _active = new Scene { name = null, buildIndex = -1 };
        private static int _loadingIndex = -1;
        internal static int loadingIndex => _loadingIndex >= 0 ? _loadingIndex : _active.buildIndex;

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityAction<Scene> sceneUnloaded;
        public static event UnityAction<Scene, Scene> activeSceneChanged;

        /// <summary>Adds a scene to the build settings; its index is its place in this list.</summary>
        public static void AddToBuild(string name, params string[] rootClasses)
        {
            _build.Add((name, rootClasses));
        }

        public static Scene GetActiveScene() => _active;

        public static void LoadScene(string sceneName) => LoadSceneAsync(sceneName);

        public static void LoadScene(int sceneBuildIndex) => LoadSceneAsync(sceneBuildIndex);

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            int index = _build.FindIndex(s => s.name == sceneName);
            // For a scene missing from the build settings, Unity logs an error and returns null.
            // This stub throws ArgumentException instead, as the index overload below does for an
            // index out of range.
            if (index < 0) throw new ArgumentException("Scene '" + sceneName + "' is not in the build settings");
            return LoadSceneAsync(index);
        }

        /// <summary>The load happens at the start of the next frame, as in the engine.</summary>
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= _build.Count) throw new ArgumentException("Scene index " + sceneBuildIndex + " is not in the build settings");
            Debug.Log("[engine] load scene request: " + _build[sceneBuildIndex].name);
            var op = new AsyncOperation();
            _pending.Add((sceneBuildIndex, op));
            return op;
        }

        internal static void ProcessPending()
        {
            while (_pending.Count > 0)
            {
                var (index, op) = _pending[0];
                _pending.RemoveAt(0);
                Load(index);
                op.isDone = true;
            }
        }

        private static void Load(int index)
        {
            Scene previous = _active;
            foreach (GameObject go in Engine.objects.ToArray())
            {
                if (!go.keepOnLoad && go.sceneIndex == previous.buildIndex) go.DestroyAll();
            }
            if (previous.buildIndex >= 0) sceneUnloaded?.Invoke(previous);

            var (name, roots) = _build[index];
            _active = new Scene { name = name, buildIndex = index };
            Debug.Log("[engine] scene loaded: " + name);
            _loadingIndex = index;
            foreach (string root in roots)
            {
                Type type = FindType(root);
                if (type == null)
                {
                    Debug.LogWarning("[engine] scene " + name + ": class " + root + " is not in the build");
                    continue;
                }
                new GameObject(root, type);
            }
            _loadingIndex = -1;
            activeSceneChanged?.Invoke(previous, _active);
            sceneLoaded?.Invoke(_active, LoadSceneMode.Single);
        }

        /// <summary>A class by its name, which may name the assembly too ("Class, Assembly").</summary>
        private static Type FindType(string name)
        {
            Type type = Type.GetType(name, false);
            if (type != null) return type;
            return AppDomain.CurrentDomain.GetAssemblies()
                .Select(a => a.GetType(name, false))
                .FirstOrDefault(t => t != null && typeof(MonoBehaviour).IsAssignableFrom(t));
        }

        internal static void Reset()
        {
            _build.Clear();
            _pending.Clear();
            _active = new Scene { buildIndex = -1 };
            sceneLoaded = null;
            sceneUnloaded = null;
            activeSceneChanged = null;
        }
    }
}
