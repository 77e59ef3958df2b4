/*
 * N-back stimulus presenter exposing an audio source and a clip player, a settable clip, color,
 * sprite and material, and a Present call that takes an nBackStimulus.
 */
using BGC.Audio;
using UnityEngine;

public interface nBackStimulusPresenter
{
    AudioSource audioSource { get; }

    BGCClipPlayer clipPlayer { get; }

    AudioClip audioClip { get; set; }

    Color color { get; set; }

    Sprite sprite { get; set; }

    Material material { get; set; }

    void Present(nBackStimulus stimulus);
}
