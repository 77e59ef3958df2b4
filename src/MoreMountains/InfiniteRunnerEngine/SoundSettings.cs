/*
 * Stores music and sound-effect on/off flags, both on by default, and offers a static sound-effect
 * channel whose Trigger passes a clip, optional mixer group, volume and pitch to registered
 * listeners.
 */
using System;
using Listen;
using UnityEngine;

namespace MoreMountains.InfiniteRunnerEngine
{
    [Serializable]
    public class SoundSettings
    {
        public bool MusicOn = true;
        public bool SfxOn = true;
    }

    public struct IRESfxEvent
    {
        public delegate void Delegate(AudioClip clipToPlay, UnityEngine.Audio.AudioMixerGroup audioGroup = null, float volume = 1.0f, float pitch = 1.0f);

        public static void Register(Delegate callback)
        {
            onEvent += callback;
        }

        public static void Unregister(Delegate callback)
        {
            onEvent -= callback;
        }

        static event Delegate onEvent;

        public static void Trigger(AudioClip clipToPlay, UnityEngine.Audio.AudioMixerGroup audioGroup = null, float volume = 1.0f, float pitch = 1.0f)
        {
            // The null check makes Trigger do nothing when no listener is registered.
            onEvent?.Invoke(clipToPlay, audioGroup, volume, pitch);
        }
    }
}
