using UnityEngine;

namespace BGC.Audio
{
    /// <summary>
    /// Plays a stream on the AudioSource beside it: the stream set is rendered into the source's
    /// clip, which Play starts from its beginning.
    /// </summary>
    [RequireComponent(typeof(AudioSource))]
    public class BGCClipPlayer : UnityEngine.MonoBehaviour
    {
        private AudioSource _audioSource;
        private bool _disposeAtEnd;
        private bool _started;

        protected AudioSource AudioSource => _audioSource != null ? _audioSource : _audioSource = GetComponent<AudioSource>();

        /// <summary>
        /// The stream to play next, in place of the one before, which stops. With disposeAtEnd the
        /// player lets go of it once it has played to its end. A null stream clears the player.
        /// </summary>
        public void SetStream(IBGCStream stream, bool disposeAtEnd)
        {
            Clear();
            if (stream == null)
            {
                return;
            }
            AudioClip clip = AudioClip.Create(name, stream.ChannelSamples, stream.Channels, stream.SamplingRate, false);
            clip.SetData(stream.ReadAll(), 0);
            AudioSource.clip = clip;
            _disposeAtEnd = disposeAtEnd;
        }

        /// <summary>
        /// Plays the stream set from its start; with none set, nothing plays.
        /// </summary>
        public void Play()
        {
            AudioSource.Play();
            _started = AudioSource.isPlaying;
        }

        /// <summary>
        /// Ends the playback, if any; the stream stays set.
        /// </summary>
        public void Stop()
        {
            AudioSource.Stop();
            _started = false;
        }

        /// <summary>
        /// Stops and lets go of the stream.
        /// </summary>
        public void Clear()
        {
            Stop();
            AudioSource.clip = null;
        }

        private void Update()
        {
            if (_started && !AudioSource.isPlaying)
            {
                _started = false;
                if (_disposeAtEnd)
                {
                    Clear();
                }
                OnPlaybackEnded();
            }
        }

        /// <summary>
        /// Called once a played stream has reached its end.
        /// </summary>
        protected virtual void OnPlaybackEnded()
        {
        }
    }
}
