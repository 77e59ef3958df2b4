/*
 * Plays trial feedback through one AudioSource: SetClip picks the positive or negative clip from
 * the result, DoPlay then plays it, and ClearClip empties the source.
 */
using UnityEngine;

public class FeedbackAudioPlayer : MonoBehaviour
{
    public AudioClip positiveFeedbackAudio;
    public AudioClip negativeFeedbackAudio;
    public AudioSource audioSource;

    public void DoPlay()
    {
        audioSource.Play();
    }

    public void SetClip(bool trialCorrect)
    {
        audioSource.clip = trialCorrect ? positiveFeedbackAudio : negativeFeedbackAudio;
    }

    public void ClearClip()
    {
        audioSource.clip = null;
    }

    public void SetMasterVolume(float volume)
    {
        // Requires the source to output to a mixer group whose mixer exposes a parameter named
        // MasterVolume.
        audioSource.outputAudioMixerGroup.audioMixer.SetFloat("MasterVolume", volume);
    }
}
