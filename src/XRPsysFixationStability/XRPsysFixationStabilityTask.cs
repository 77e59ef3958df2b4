/*
 * The fixation stability task: each trial, after a durable fixation within the fixation radius
 * (or the forced start, when none begins in time) and the attention cue, the target flickers on
 * and off for one of the flicker durations from the minimum to the maximum in steps, each once,
 * in a shuffled order. The trial is right when the gaze stayed on the target while it flickered;
 * a forced start, whose gaze never held the target, is wrong.
 */
using System.Collections;
using System.Collections.Generic;
using BGC.Extensions;
using LightJson;
using Stimuli;
using UnityEngine;
using UnityEngine.UI;
using XRPsys;

namespace XRPsysFixationStability
{
    public class XRPsysFixationStabilityTaskConfig
    {
        public int StimFlickerDurationMinimum;
        public int StimFlickerDurationMaximum;
        public int StimFlickerDurationStepSize;
        public int StimFlickerOffDuration;
        public int StimFlickerOnDuration;
        public int ForceStimDuration;
        public int FeedbackDuration;
        public IXRPsysScotomaProperties ScotomaProperties;
        public float FixationRadius;
        public float CentralFixationDeadzoneRadius;
    }

    public class XRPsysFixationStabilityTaskControllerConfig : XRPsysTaskControllerConfig<XRPsysFixationStabilityTaskConfig>
    {
    }

    public class XRPsysFixationStabilityTaskControllerViewElements : XRPsysEyeTrackingTaskViewElements
    {
        public Image scotoma;
    }

    public class XRPsysFixationStabilityTaskController : XRPsysTaskController<XRPsysFixationStabilityTaskStageInfo, XRPsysFixationStabilityTaskConfig>
    {
        private List<int> _flickerDurations;

        protected override string TaskName => "XRPsysFixationStability";

        /// <summary>
        /// Before the first trial, lists the flicker durations and shows the scotoma.
        /// </summary>
        protected override bool HasNextTrial()
        {
            if (_flickerDurations == null)
            {
                XRPsysFixationStabilityTaskConfig config = _taskConfig;
                _flickerDurations = new List<int>();
                for (int ms = config.StimFlickerDurationMinimum; ms <= config.StimFlickerDurationMaximum; ms += config.StimFlickerDurationStepSize)
                {
                    _flickerDurations.Add(ms);
                    if (config.StimFlickerDurationStepSize <= 0)
                    {
                        break;
                    }
                }
                _flickerDurations.Shuffle(_random);
                IXRPsysScotomaProperties scotoma = config.ScotomaProperties;
                Image patch = ((XRPsysFixationStabilityTaskControllerViewElements)_view).scotoma;
                patch.gameObject.SetActive(scotoma.UseScotoma);
                patch.color = scotoma.Color;
                ((RectTransform)patch.transform).sizeDelta = new Vector2((float)scotoma.ScotomaWidth, (float)scotoma.ScotomaHeight);
            }
            return _trials < _flickerDurations.Count;
        }

        protected override float FeedbackSeconds() => _taskConfig.FeedbackDuration / 1000f;

        protected override IEnumerator Fixate(JsonObject row) =>
            Fixate(row, _taskConfig.FixationRadius, _taskConfig.CentralFixationDeadzoneRadius, _taskConfig.ForceStimDuration / 1000f);

        protected override IEnumerator RunTrial(JsonObject row)
        {
            int duration = _flickerDurations[_trials - 1];
            GameObject target = _view.stimulus.gameObject;
            _view.stimulus.text = "Flickering target";
            float begun = Time.time;
            while (Time.time - begun < duration / 1000f)
            {
                target.SetActive(!target.activeSelf);
                yield return new WaitForSeconds((target.activeSelf ? _taskConfig.StimFlickerOnDuration : _taskConfig.StimFlickerOffDuration) / 1000f);
            }
            target.SetActive(false);
            row.Add("FlickerDurationMS", duration).Add("IsCorrect", _fixationBreaks == 0 && !row["FixationForced"].AsBoolean);
        }
    }
}
