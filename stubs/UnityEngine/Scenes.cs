// Stand-in for the Unity engine: UnityEngine.SceneManagement (scenes built by host-registered builders).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        internal Scene(int index) { buildIndex = index; }

        public int buildIndex { get; }
        public string name { get { return SceneManager.names.TryGetValue(buildIndex, out var n) ? n : ""; } }
    }

    public static class SceneManager
    {
        internal static readonly Dictionary<int, string> names = new Dictionary<int, string>();
        private static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        internal static readonly List<int> loaded = new List<int>();
        internal static int activeIndex = -1;

        public static void Register(int buildIndex, string name, Action build)
        {
            names[buildIndex] = name;
            builders[buildIndex] = build;
        }

        public static Scene GetActiveScene() { return new Scene(activeIndex); }

        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single)
        {
            if (!builders.TryGetValue(sceneBuildIndex, out var build))
            {
                Debug.LogError("Scene with build index: " + sceneBuildIndex + " couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            // The old scene's roots are destroyed and the new scene is built before this call
            // returns; in Unity, LoadScene finishes loading only in the next frame.
            if (mode == LoadSceneMode.Single)
            {
                foreach (var go in Roots(s => s != Host.DontDestroyScene)) Object.Destroy(go);
                loaded.Clear();
                activeIndex = sceneBuildIndex;
                Time.sinceLoad = 0;
            }
            loaded.Add(sceneBuildIndex);
            Host.Build(sceneBuildIndex, build);
        }

        [Obsolete("Use SceneManager.UnloadSceneAsync. This function is not safe to use during triggers and under other circumstances. See Scripting reference for more details.")]
        public static bool UnloadScene(int sceneBuildIndex)
        {
            if (!loaded.Remove(sceneBuildIndex)) return false;
            foreach (var go in Roots(s => s == sceneBuildIndex)) Object.Destroy(go);
            if (activeIndex == sceneBuildIndex && loaded.Count > 0) activeIndex = loaded[0];
            return true;
        }

        private static GameObject[] Roots(Func<int, bool> scene)
        {
            return Host.gameObjects.Where(g => g.transform.parent == null && !g.IsAsset && scene(g.sceneIndex)).ToArray();
        }

        internal static void Clear()
        {
            names.Clear(); builders.Clear(); loaded.Clear();
            activeIndex = -1;
        }
    }
}
