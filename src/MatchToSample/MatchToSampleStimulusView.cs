/*
 * The match-to-sample stimulus: the trial's samples, side by side, shown while the stimulus
 * sequence shows its stimulus. Here stand the task's parts of its item, item config, item
 * configurator and trial logger: the samples, pictures named after their files, each with the
 * time it is shown for.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LightJson;
using NewMuri.Core;
using SimpleStimulusResponse.PART.StageInfoOptions.StimOptions;
using TaskPattern;
using UnityEngine;
using UnityEngine.UI;

namespace MatchToSample
{
    /// <summary>
    /// One sample: its picture and the seconds it is shown for.
    /// </summary>
    [Serializable]
    public class MatchToSampleStimuliConfig
    {
        /// <summary>
        /// The name of the sample's picture. The item configurator looks it up among the dataset
        /// source asset's images, and the trial logger writes it into the "Samples" column.
        /// </summary>
        public string stimulus;
        public float duration;
    }

    public partial class MatchToSampleDatasetItem
    {
        /// <summary>
        /// Holds one entry per sample. Their order is the order of the image slots on screen, and
        /// also the order of the logged names.
        /// </summary>
        public List<MatchToSampleStimuliConfig> stimulus = new List<MatchToSampleStimuliConfig>();
    }

    public partial class MatchToSampleItemConfig
    {
        public List<Sprite> samples;
    }

    public partial class MatchToSampleItemConfigurator
    {
        partial void AddStimulus(MatchToSampleItemConfig itemConfig)
        {
            // Builds the sprites in the same order as the trial's stimulus list, so index i of
            // samples matches index i of stimulus. Each sample's duration is not read here.
            itemConfig.samples = itemConfig.trialConfig.stimulus.Select(sample => _config.datasetSourceAsset.Image(sample.stimulus)).ToList();
        }
    }

    public partial class MatchToSampleTrialLogger
    {
        partial void AddStimulus(JsonObject row, MatchToSampleItemConfig itemConfig)
        {
            // Joins the names with commas: samples "a" and "b" give "a,b", and an empty list gives
            // an empty string.
            row.Add("Samples", string.Join(",", itemConfig.trialConfig.stimulus.Select(sample => sample.stimulus)));
        }
    }

    public class MatchToSampleStimulusViewElements : CoreStimulusViewElements
    {
        /// <summary>
        /// These are the on-screen slots. Extra slots beyond the sample count are cleared and stay
        /// hidden, and samples beyond the slot count are not shown.
        /// </summary>
        public Image[] samples;
    }

    public class MatchToSampleStimulusViewConfig : ITaskViewConfig
    {
        public MatchToSampleItemConfig itemConfig;
        public MatchToSampleTimingConfig timingConfig;
        public ISimpleStimulusResponseStimulusOptions stimulusOptions;
    }

    public class MatchToSampleStimulusView : GeneralTaskView
    {
        private MatchToSampleStimulusViewElements _elements => Elements as MatchToSampleStimulusViewElements;
        private MatchToSampleStimulusViewConfig _config => Config as MatchToSampleStimulusViewConfig;

        protected override bool DoPresent()
        {
            _elements.container.gameObject.SetActive(true);
            ShowSamples(false);
            // Sets the sprites but keeps every slot hidden until the stimulus sequence shows the
            // "Stim" key.
            return false;
        }

        protected override bool DoDismiss()
        {
            _elements.container.gameObject.SetActive(false);
            return false;
        }

        /// <summary>
        /// Only the "Stim" key has an effect, and content is not read. HideElement below matches it
        /// with the same key.
        /// </summary>
        public override void ShowElement(string key, object content = null)
        {
            if (key == "Stim")
            {
                ShowSamples(true);
            }
        }

        public override void HideElement(string key)
        {
            if (key == "Stim")
            {
                ShowSamples(false);
            }
        }

        private void ShowSamples(bool show)
        {
            List<Sprite> samples = _config.itemConfig.samples;
            for (int i = 0; i < _elements.samples.Length; i++)
            {
                // With 3 slots and 2 samples, slots 0 and 1 get their sprites and slot 2 gets
                // null. Clearing it keeps a slot from holding an earlier trial's picture.
                _elements.samples[i].sprite = i < samples.Count ? samples[i] : null;
                // A slot is active only when show is true and it has a sample, so in the example
                // above slot 2 stays hidden even while "Stim" is shown.
                _elements.samples[i].gameObject.SetActive(show && i < samples.Count);
            }
        }
    }
}
