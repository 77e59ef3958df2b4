// Stand-in for the MoreMountains Tools asset: the singleton base, the event manager, the scene
// loading manager and the debug raycast that the program's runner engine files call.
using UnityEngine;
using UnityEngine.SceneManagement;

namespace MoreMountains.Tools
{
    /// <summary>The one component of type T: the first in the scene, or a new object carrying it.</summary>
    public class MMSingleton<T> : MonoBehaviour where T : Component
    {
        protected static T _instance;

        public static T Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = FindObjectOfType<T>();
                    if (_instance == null)
                    {
                        _instance = new GameObject(typeof(T).Name + "_AutoCreated").AddComponent<T>();
                    }
                }
                return _instance;
            }
        }

        protected virtual void Awake() => _instance = this as T;
    }

    public struct MMGameEvent
    {
        public string EventName;

        public MMGameEvent(string newName) => EventName = newName;
    }

    public static class MMEventManager
    {
        /// <summary>Nothing in the program listens to these events, so there is no one to tell.</summary>
        public static void TriggerEvent<T>(T newEvent) { }
    }

    public static class MMSceneLoadingManager
    {
        public static void LoadScene(string sceneToLoad) => SceneManager.LoadScene(sceneToLoad);
    }

    public static class MMDebug
    {
        /// <summary>A 2D raycast; there is nothing to draw the ray on here.</summary>
        public static RaycastHit2D RayCast(Vector2 rayOriginPoint, Vector2 rayDirection, float rayDistance, LayerMask mask,
            Color color, bool drawGizmo = false) => Physics2D.Raycast(rayOriginPoint, rayDirection, rayDistance, mask);
    }
}
