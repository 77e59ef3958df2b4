/*
 * Plays a clip a set number of times back to back through an AudioSource, using a coroutine that
 * waits one clip length between plays.
 */
using System.Collections;
using UnityEngine;

public class TonePlayer : MonoBehaviour
{
    public AudioSource audioSource;
    public AudioClip audioClip;

    public void StartRepeatedPlayback(int loopTimes)
    {
        // Stopping every coroutine on this component first means a new call restarts the count
        // instead of overlapping the earlier run.
        StopAllCoroutines();                    // kill any previous run
        StartCoroutine(PlayAudioOnRepeat(loopTimes));
    }

    // ----------------------------------------------------------

    private IEnumerator PlayAudioOnRepeat(int loopTimes)
    {
        // Nothing plays if there is no source, or if neither field supplies a clip.
        if (audioSource == null || (audioClip == null && audioSource.clip == null))
            yield break;

        /*  If you have assigned a different clip to override the default:  */
        if (audioClip != null) audioSource.clip = audioClip;

        // Zero or a negative count plays nothing. For example, three plays of a 0.5 s clip span
        // 1.5 s.
        for (int i = 0; i < loopTimes; i++)
        {
            audioSource.Play();
            yield return new WaitForSeconds(audioSource.clip.length);
        }
    }
}
