/*
 * The listening task's stimulus: the background noise (the mask) at the trial's noise volume, the
 * spoken word, and then the choices' pictures. The stimulus cue shows while the trial's sounds
 * play; the pictures stay up until the next trial. Here stand the task's parts of its item, item
 * config, dataset source asset, item configurator and trial logger: the word and the noise, clips
 * named after their files.
 */
using System;
using System.Collections.Generic;
using LightJson;
using SimpleStimulusResponse.PART.StageInfoOptions.StimOptions;
using TaskPattern;
using UnityEngine;
using UnityEngine.UI;

namespace Chegss
{
    /// <summary>
    /// The spoken word's clip and how long the task waits for it to be heard.
    /// </summary>
    [Serializable]
    public class ChegssStimulusConfig
    {
        public string stimulus;
        public float duration;
    }

    public partial class ChegssDatasetItem
    {
        public ChegssStimulusConfig stimulus = new ChegssStimulusConfig();
        public string noise;
    }

    public partial class ChegssItemConfig
    {
        public AudioClip word;
        public AudioClip noise;
    }

    public partial class ChegssDatasetSourceAsset
    {
        public List<AudioClip> clips = new List<AudioClip>();

        public AudioClip Clip(string clipName)
        {
            return clips.Find(clip => clip.name == clipName);
        }
    }

    public partial class ChegssItemConfigurator
    {
        partial void AddStimulus(ChegssItemConfig itemConfig)
        {
            itemConfig.word = _config.datasetSourceAsset.Clip(itemConfig.trialConfig.stimulus.stimulus);
            itemConfig.noise = _config.datasetSourceAsset.Clip(itemConfig.trialConfig.noise);
        }
    }

    public partial class ChegssTrialLogger
    {
        partial void AddStimulus(JsonObject row, ChegssItemConfig itemConfig)
        {
            row.Add("Word", itemConfig.trialConfig.stimulus.stimulus).Add("Noise", itemConfig.trialConfig.noise);
        }
    }

    /// <summary>
    /// The cue shown while the trial's sounds play.
    /// </summary>
    public class ChegssStimulusItemViewElements : MonoBehaviour
    {
        public Image image;
    }

    public class ChegssStimulusViewConfig : ITaskViewConfig
    {
        public ChegssItemConfig itemConfig;
        public ChegssTimingConfig timingConfig;
        public ISimpleStimulusResponseStimulusOptions stimulusOptions;
        public float noiseVolume;
    }

    public class ChegssStimulusView : GeneralTaskView
    {
        private ChegssStimulusViewElements _elements => Elements as ChegssStimulusViewElements;
        private ChegssStimulusViewConfig _config => Config as ChegssStimulusViewConfig;

        protected override bool DoPresent()
        {
            _elements.container.gameObject.SetActive(true);
            _elements.stim.gameObject.SetActive(false);
            _elements.imageContainer.gameObject.SetActive(false);
            return false;
        }

        protected override bool DoDismiss()
        {
            _elements.maskAudioSource.Stop();
            _elements.wordAudioSource.Stop();
            _elements.container.gameObject.SetActive(false);
            return false;
        }

        public override void ShowElement(string key, object content = null)
        {
            switch (key)
            {
                case "Stim":
                    _elements.stim.gameObject.SetActive(true);
                    break;
                case "Noise":
                    Debug.Log($"[ChegssStimulusView] Noise {_config.itemConfig.noise?.name} at volume {_config.noiseVolume:0.00}");
                    Play(_elements.maskAudioSource, _config.itemConfig.noise, _config.noiseVolume);
                    break;
                case "Word":
                    Play(_elements.wordAudioSource, _config.itemConfig.word, 1f);
                    break;
                case "Image":
                    List<Sprite> choices = _config.itemConfig.choices;
                    _elements.imageContainer.gameObject.SetActive(true);
                    for (int i = 0; i < _elements.images.Length; i++)
                    {
                        _elements.images[i].sprite = i < choices.Count ? choices[i] : null;
                        _elements.images[i].gameObject.SetActive(i < choices.Count);
                    }
                    break;
            }
        }

        public override void HideElement(string key)
        {
            switch (key)
            {
                case "Stim":
                    _elements.stim.gameObject.SetActive(false);
                    break;
                case "Noise":
                    _elements.maskAudioSource.Stop();
                    break;
                case "Word":
                    _elements.wordAudioSource.Stop();
                    break;
            }
        }

        private static void Play(AudioSource source, AudioClip clip, float volume)
        {
            source.clip = clip;
            source.volume = volume;
            source.Play();
        }
    }
}
