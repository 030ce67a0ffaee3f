// Stand-in for the Unity engine: UI, scene loading and events.
using System;
using System.Linq;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Image : Component
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public enum LoadSceneMode
    {
        Single
    }

    public static class SceneManager
    {
        internal static bool Loading;

        public static event Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;

        /// <summary>
        /// Destroys the scene that is loaded, builds the next, wakes what is active in it, then tells sceneLoaded.
        /// </summary>
        public static void LoadScene(string sceneName, Action build)
        {
            foreach (var root in GameObject.All.Where(go => go.transform.parent == null).ToList())
                Object.DestroyImmediate(root);
            Loading = true;
            build();
            Loading = false;
            foreach (var go in GameObject.All.ToList())
                if (go.activeInHierarchy && !go.Woken)
                    go.Wake(false);
            sceneLoaded?.Invoke(new Scene { name = sceneName }, LoadSceneMode.Single);
        }
    }
}
