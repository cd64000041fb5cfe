// Stand-in for the Unity engine: scenes. The host registers each scene's layout under its name.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        private static Dictionary<string, Action> layouts = new Dictionary<string, Action>();
        private static Scene activeScene;
        internal static string pending;

        public static void AddScene(string sceneName, Action buildLayout)
        {
            layouts[sceneName] = buildLayout;
        }

        // Takes effect at the end of the frame.
        public static void LoadScene(string sceneName)
        {
            pending = sceneName;
        }

        public static Scene GetActiveScene() => activeScene;

        internal static void reset()
        {
            sceneLoaded = null;
            pending = null;
        }

        internal static void load(string sceneName)
        {
            foreach (GameObject go in Engine.objects.ToArray()) {
                Transform root = go.transform;
                while (root.parent != null) root = root.parent;
                if (!root.gameObject.persistent) Engine.destroyNow(go);
            }
            Debug.Log("Scene " + sceneName);
            int first = Engine.objects.Count;
            // A scene name never added throws KeyNotFoundException here; Unity reports an error
            // that the scene cannot be loaded.
            layouts[sceneName]();
            activeScene = new Scene { name = sceneName };
            foreach (GameObject go in Engine.objects.Skip(first).ToArray()) {
                foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().ToArray()) {
                    if (go.activeInHierarchy && !behaviour.awoken) Engine.enable(behaviour);
                }
            }
            sceneLoaded?.Invoke(activeScene, LoadSceneMode.Single);
        }
    }
}
