// Stand-in for the Unity engine's Animator. There are no animations here: an animator keeps the
// values set on its parameters.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        private readonly Dictionary<int, bool> _bools = new Dictionary<int, bool>();

        /// <summary>A stable hash of the name (FNV-1a), the same on every run.</summary>
        public static int StringToHash(string name)
        {
            uint hash = 2166136261;
            foreach (char c in name)
            {
                hash = (hash ^ c) * 16777619;
            }
            return (int)hash;
        }

        public void SetBool(int id, bool value) => _bools[id] = value;

        public bool GetBool(int id) => _bools.TryGetValue(id, out bool value) && value;
    }
}
