// Stand-in for the Unity engine's SceneManager. There are no scene files here: loading a scene
// only makes it the active one; the start builds the objects a scene would hold.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal Scene(string name) => this.name = name;

        public string name { get; }
    }

    public static class SceneManager
    {
        private static string _active = "";

        public static Scene GetActiveScene() => new Scene(_active);

        public static void LoadScene(string sceneName)
        {
            Debug.Log("Loading scene " + sceneName);
            _active = sceneName;
        }
    }
}
