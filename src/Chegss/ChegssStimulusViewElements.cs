/*
 * Holds the scene references the stimulus view uses: image container, audio mixer, item elements,
 * two audio sources and the choice images.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Chegss
{
    public class ChegssStimulusViewElements : NewMuri.Core.CoreStimulusViewElements
    {
        public Transform imageContainer;
        public AudioMixer audioMixer;
        public ChegssStimulusItemViewElements stim;
        
        public AudioSource wordAudioSource;
        public AudioSource maskAudioSource;

        public Image[] images;

        void Awake()
        {
            // The container is hidden on Awake, so the stimulus stays invisible until something
            // activates it.
            container.gameObject.SetActive(false);
        }
    }
}
