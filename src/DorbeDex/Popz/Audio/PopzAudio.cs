using System.Collections.Generic;
using UnityEngine;

namespace DorbeDex.Popz.Audio
{
    /// <summary>
    /// The sounds of a level: its background music for each span level (the first for level 1),
    /// and its feedback and zap sounds, each played at a volume drawn from the volume range and
    /// a pitch from the pitch range.
    /// </summary>
    public class LevelSoundAsset : ScriptableObject
    {
        public List<AudioClip> spanBgm;
        public AudioClip spanCorrectFeedback;
        public AudioClip spanFailFeedback;
        public AudioClip complexZapSound;
        public Vector2 volumeRange = new Vector2(0.8f, 1f);
        public Vector2 pitchChangeRange = new Vector2(0.95f, 1.05f);

        public void PreloadAllSpanBgm() => spanBgm.ForEach(clip => clip.LoadAudioData());

        public float GetRandomPitchChange() => Random.Range(pitchChangeRange.x, pitchChangeRange.y);

        public float GetRandomComplexZapVolume() => RandomVolume();

        public float GetRandomSpanCorrectFeedbackVolume() => RandomVolume();

        public float GetRandomSpanFailFeedbackVolume() => RandomVolume();

        private float RandomVolume() => Random.Range(volumeRange.x, volumeRange.y);
    }

    public class SoundAssetProvider : MonoBehaviour
    {
        [SerializeField] private LevelSoundAsset soundAsset;

        public LevelSoundAsset GetSoundAsset() => soundAsset;
    }

    /// <summary>
    /// Plays the background music of the span level the game is at.
    /// </summary>
    public class MusicManager : MonoBehaviour
    {
        public AudioSource source;

        public void SetSpanLevel(int level)
        {
            List<AudioClip> bgm = FindAnyObjectByType<SoundAssetProvider>().GetSoundAsset().spanBgm;
            AudioClip clip = bgm.Count == 0 ? null : bgm[Mathf.Clamp(level - 1, 0, bgm.Count - 1)];
            if (clip != source.clip)
            {
                source.clip = clip;
                source.Play();
            }
        }
    }

    /// <summary>
    /// Plays a sound once, at a place in the level, after a delay in seconds.
    /// </summary>
    public static class SoundEffectsSystem
    {
        public static void Play(AudioClip clip, Vector3 position, float pitch, float volume, float delay)
        {
            AudioSource source = new GameObject(clip.name).AddComponent<AudioSource>();
            source.transform.position = position;
            source.clip = clip;
            source.pitch = pitch;
            source.volume = volume;
            source.PlayDelayed(delay);
            Object.Destroy(source.gameObject, delay + clip.length);
        }

        /// <summary>
        /// The same on unscaled time, which here is the one clock.
        /// </summary>
        public static void PlayUnscaled(AudioClip clip, Vector3 position, float pitch, float volume, float delay) =>
            Play(clip, position, pitch, volume, delay);
    }
}
