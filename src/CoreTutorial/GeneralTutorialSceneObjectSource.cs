using System.Collections.Generic;
using UnityEngine;

namespace CoreTutorial
{
    /// <summary>
    /// The objects of a scene that a tutorial may point at, each under its key: objects of the
    /// world (such as a game's pieces) or of the screen's interface.
    /// </summary>
    public class GeneralTutorialSceneObjectSource : MonoBehaviour
    {
        private readonly Dictionary<string, (GameObject entry, bool isWorldObject)> _entries = new Dictionary<string, (GameObject, bool)>();

        /// <summary>
        /// Puts entry under key, in place of any object there.
        /// </summary>
        public void SetEntry(string key, GameObject entry, bool isWorldObject = true)
        {
            _entries[key] = (entry, isWorldObject);
        }
    }
}
