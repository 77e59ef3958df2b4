using System.Collections.Generic;
using UnityEngine;

namespace CoreTutorial
{
    /// <summary>
    /// The scene objects a tutorial may point at, each under its key: objects of the game's
    /// world, or others (such as those of its screen).
    /// </summary>
    public class GeneralTutorialSceneObjectSource : MonoBehaviour
    {
        private readonly Dictionary<string, (GameObject obj, bool isWorldObject)> _entries = new Dictionary<string, (GameObject, bool)>();

        /// <summary>
        /// Keeps the object under the key, in place of any kept before.
        /// </summary>
        public void SetEntry(string key, GameObject obj, bool isWorldObject = true) => _entries[key] = (obj, isWorldObject);

        public bool TryGetWorldObjectWithKey(string key, out GameObject obj)
        {
            obj = _entries.TryGetValue(key, out var entry) && entry.isWorldObject ? entry.obj : null;
            return obj != null;
        }
    }
}
