// Stand-in for the Unity engine's AudioClip. Nothing is decoded or heard here: a clip holds its
// samples in memory, interleaved by channel, as Create, GetData and SetData use them.
using System;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        private float[] _data = new float[0];

        private AudioClip() { }

        /// <summary>Samples per channel.</summary>
        public int samples { get; private set; }
        public int channels { get; private set; } = 1;
        public int frequency { get; private set; } = 44100;
        public float length => (float)samples / frequency;

        /// <summary>A clip's data is always loaded here.</summary>
        public bool LoadAudioData() => true;

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip
            {
                name = name,
                samples = lengthSamples,
                channels = channels,
                frequency = frequency,
                _data = new float[lengthSamples * channels],
            };

        /// <summary>Reads from offsetSamples on; past the end the read wraps to the start.</summary>
        public bool GetData(float[] data, int offsetSamples) => Copy(data, offsetSamples, false);

        /// <summary>Writes from offsetSamples on; past the end the write wraps to the start.</summary>
        public bool SetData(float[] data, int offsetSamples) => Copy(data, offsetSamples, true);

        private bool Copy(float[] data, int offsetSamples, bool write)
        {
            if (data == null || _data.Length == 0 || offsetSamples < 0)
            {
                return false;
            }
            int start = offsetSamples * channels % _data.Length;
            for (int i = 0; i < Math.Min(data.Length, _data.Length); i++)
            {
                int j = (start + i) % _data.Length;
                if (write)
                {
                    _data[j] = data[i];
                }
                else
                {
                    data[i] = _data[j];
                }
            }
            return true;
        }
    }
}
