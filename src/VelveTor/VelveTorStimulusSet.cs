/*
 * The task's inks, named as the data file names them after each word's slash. The build compiles
 * this file into the new task too.
 */
using UnityEngine;

namespace VelveTor
{
    public class VelveTorStimulusSet : ScriptableObject
    {
        [System.Serializable]
        public class KeyedColors : KDictionary<string, Color> { }

        [KDictionary.Split(30f, 70f)]
        public KeyedColors inks = new KeyedColors();

        /// <summary>
        /// The ink of that name, or white when the set has none of that name.
        /// </summary>
        public Color GetInk(string inkName)
        {
            return inks.TryGetValue(inkName, out Color ink) ? ink : Color.white;
        }
    }
}
