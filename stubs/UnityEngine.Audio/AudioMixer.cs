// Stand-in for the Unity engine's AudioMixer and AudioMixerGroup. Nothing is mixed here: a mixer
// keeps the values set on its parameters, and a group belongs to a mixer of its own.
using System.Collections.Generic;

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        private readonly Dictionary<string, float> _parameters = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            _parameters[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) => _parameters.TryGetValue(name, out value);
    }

    public class AudioMixerGroup : Object
    {
        public AudioMixer audioMixer { get; } = new AudioMixer();
    }
}
