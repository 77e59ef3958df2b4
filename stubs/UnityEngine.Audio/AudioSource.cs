// Stand-in for the Unity engine's AudioSource. Nothing is heard here: a source keeps its clip and
// volume, and once played it is playing until the clip's length has passed on the simulated
// clock, or until it is stopped.
using UnityEngine.Audio;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        private int _plays;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public AudioMixerGroup outputAudioMixerGroup { get; set; }
        public bool isPlaying { get; private set; }

        public void Play()
        {
            if (clip == null)
            {
                return;
            }
            if (!isActiveAndEnabled)
            {
                Debug.LogWarning("Can not play a disabled audio source");
                return;
            }
            int play = ++_plays;
            float end = Time.time + clip.length;
            isPlaying = true;
            PlayerLoop.AddFrameCallback(() =>
            {
                if (play != _plays || !isPlaying)
                {
                    return false;
                }
                isPlaying = this != null && Time.time < end;
                return isPlaying;
            });
        }

        /// <summary>Plays once delay seconds have passed on the simulated clock.</summary>
        public void PlayDelayed(float delay)
        {
            float start = Time.time + delay;
            PlayerLoop.AddFrameCallback(() =>
            {
                if (Time.time < start)
                {
                    return true;
                }
                if (this != null)
                {
                    Play();
                }
                return false;
            });
        }

        public void Stop()
        {
            _plays++;
            isPlaying = false;
        }
    }
}
