using UnityEngine;
using BGC.Audio;
using BGC.Audio.Filters;
using BGC.Audio.Synthesis;
using AudioChannel = Stimuli.FM.AudioChannel;

namespace Stimuli.PreBuiltNoise
{
    /// <summary>
    /// Keeps a noise clip playing at a set level and channel. Static calls reach the last instance
    /// to run Awake.
    /// </summary>
    public class ContinuousClipPlayer : MonoBehaviour
    {
        [SerializeField]
        private BGCClipPlayer clipPlayer = null;
        
        private double level = double.NaN;
        private AudioChannel channel = AudioChannel.random;

        static ContinuousClipPlayer instance;
 
        void Awake()
        {
            // Before any Awake, Play, Stop and Clear do nothing.
            instance = this;
        }

        /// <summary>
        /// This method is called at the start of a playback to initialize the clips to use.
        /// </summary>
        public void Initialize(double level, AudioChannel channel)
        {
            // Unchanged settings keep the current stream. The level starts unset (NaN), and Clear
            // unsets it, so the next call sets a stream.
            if (this.level == level && this.channel == channel)
            {
                return;
            }
            
            this.level = level;
            this.channel = channel;
            
            // Both channels get the same level under the cached safety limit. The switch then
            // silences one side.
            BGC.Audio.Normalization.GetAmplitudeFactors(level, level, out var left, out var right, BGC.Audio.Calibration.Source.maximumUnaltered, StimulusCollectionRenderer.cachedSafetyLimit);
            switch (channel)
            {
            case AudioChannel.left:
                right = 0;
                break;
            case AudioChannel.right:
                left = 0;
                break;
            // Random keeps both channels, so the noise plays in both ears.
            case AudioChannel.random:
                break;
            default:
                UnityEngine.Debug.LogError($"Unexpected AudioChannel: {channel}");
                break;
            }

            clipPlayer.SetStream(PreBuiltNoiseLibrary.Instance.GetContinuousRefClip(left, right), false);
        }

        /// <summary>
        /// Initialize the clip for the given level and channel and start playback.
        /// </summary>
        public static void Play(double level, AudioChannel channel = AudioChannel.random)
        {
            if (instance != null)
            {
                instance._Play(level, channel);
            }
        }

        /// <summary>
        /// Stop a currently running playback.
        /// This call is a no-op when there is no current playback.
        /// </summary>
        public static void Stop()
        {
            if (instance != null && instance.clipPlayer != null)
            {
                instance.clipPlayer.Stop();
            }
        }
        
        public static void Clear()
        {
            if (instance != null && instance.clipPlayer != null)
            {
                instance.clipPlayer.Clear();
                instance.level = double.NaN;
            }
        }

        private void _Play(double level, AudioChannel channel)
        {
            Initialize(level, channel);
            clipPlayer.Play();
        }
    }
}
