// Stand-in for the Unity engine's UnityEngine.SceneManagement namespace. Scenes are not written:
// loading one destroys the objects of the current scene (except those kept by DontDestroyOnLoad),
// names the new active scene and raises sceneLoaded, where the host puts in the scene's scripts.
// Unity is not rebuilt; this holds only the members the project's scripts call.
using System;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal Scene(string name)
        {
            this.name = name;
        }

        public string name { get; }
    }

    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    public static class SceneManager
    {
        private static string activeScene = "";

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene()
        {
            return new Scene(activeScene);
        }

        public static void LoadScene(string sceneName)
        {
            Host.FlushDestroys();
            foreach (GameObject go in Host.objects.ToList())
            {
                if (go.transform.parent == null && !go.keep) Host.DestroyNow(go);
            }
            activeScene = sceneName;
            if (sceneLoaded == null) return;
            foreach (UnityAction<Scene, LoadSceneMode> handler in sceneLoaded.GetInvocationList())
            {
                try
                {
                    handler(new Scene(sceneName), LoadSceneMode.Single);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }

        internal static void Clear()
        {
            activeScene = "";
            sceneLoaded = null;
        }
    }
}
