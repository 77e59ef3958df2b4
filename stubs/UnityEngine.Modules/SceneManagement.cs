// Stand-in for the Unity engine's SceneManager. There are no scene files here: the start builds
// the objects a scene would hold and creates the scene under its name. Loading such a scene does
// what the engine does: the open scene's objects, but those given to DontDestroyOnLoad, are
// destroyed, and sceneLoaded's handlers (the start) build the loaded scene's objects again.
// Loading any other scene only makes it the active one.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal Scene(string name) => this.name = name;

        public string name { get; }
    }

    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        private static string _active = "";
        private static readonly HashSet<string> _created = new HashSet<string>();

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => new Scene(_active);

        public static Scene CreateScene(string sceneName)
        {
            _created.Add(sceneName);
            return new Scene(sceneName);
        }

        public static bool SetActiveScene(Scene scene)
        {
            _active = scene.name;
            return true;
        }

        public static void LoadScene(string sceneName)
        {
            Debug.Log("Loading scene " + sceneName);
            _active = sceneName;
            if (_created.Contains(sceneName))
            {
                foreach (GameObject go in GameObject.All.Where(g => g.transform.parent == null && !g._keptOnLoad).ToList())
                {
                    Object.DestroyNow(go);
                }
                sceneLoaded?.Invoke(new Scene(sceneName), LoadSceneMode.Single);
            }
        }
    }
}
