/*
 * The contrast sensitivity task: each trial a Gabor patch at a spot of the grid around its
 * location, its side (a tilt, or a drift, as its mode has it) from shuffled batches of lefts and
 * rights, at the contrast the stage's value source gives at the current difficulty, shown for the
 * stimulus duration after an inter-trial interval drawn between its bounds; the answer names the
 * side.
 */
using System.Collections;
using Algorithm.AdaptiveDifficultyAlgorithm;
using Algorithm.ValueSource;
using LightJson;
using Stimuli;
using UnityEngine;
using XRPsys;

namespace XRPsysCSF
{
    public class GaborConfig
    {
        public double StimulusSize;
        public double BackgroundLuminance;
        public double PeakAmplitude;
        public double GaussianEnvelope;
        public double SpatialFrequency;
        public double Ramp;
        public double Pedestal;
        public int StimLocationX;
        public int StimLocationY;
    }

    public class XRPsysCSFTaskGridConfig : XRPsysTaskGridConfig
    {
    }

    public class XRPsysCSFTaskConfig
    {
        public GaborConfig GaborConfig;
        public IGaborModeBehavior GaborModeBehavior;
        public int NumLefts;
        public int NumRights;
        public int InterTrialIntervalMinimum;
        public int InterTrialIntervalMaximum;
        public IAdaptiveDifficultyAlgorithm DifficultyAlgorithm;
        public IValueSource ContrastValueSource;
        public bool UseCorrectIncorrect;
        public bool StartAtPreviousThreshold;
        public XRPsysCSFTaskGridConfig GridConfig;
    }

    public class XRPsysCSFTaskControllerConfig : XRPsysTaskControllerConfig<XRPsysCSFTaskConfig>
    {
    }

    public class XRPsysCSFTaskControllerViewElements : XRPsysEyeTrackingTaskViewElements
    {
    }

    /// <summary>
    /// How a Gabor patch shows the side of a trial.
    /// </summary>
    public interface IGaborModeBehavior
    {
        string Describe(bool left);
    }

    /// <summary>
    /// The stripes tilt to the trial's side.
    /// </summary>
    public class StaticGaborModeBehavior : IGaborModeBehavior
    {
        public double TiltDegrees;

        public string Describe(bool left) => $"tilted {TiltDegrees:0.##} deg {(left ? "left" : "right")}";
    }

    /// <summary>
    /// The stripes tilt to the trial's side and reverse their contrast TemporalFrequency times a
    /// second.
    /// </summary>
    public class FlickeringGaborModeBehavior : IGaborModeBehavior
    {
        public double TiltDegrees;
        public double TemporalFrequency;

        public string Describe(bool left) => $"tilted {TiltDegrees:0.##} deg {(left ? "left" : "right")}, flickering at {TemporalFrequency:0.##} Hz";
    }

    /// <summary>
    /// The stripes, at their orientation, drift to the trial's side at TemporalFrequency cycles a
    /// second.
    /// </summary>
    public class DriftingGaborModeBehavior : IGaborModeBehavior
    {
        public double OrientationDegrees;
        public double TemporalFrequency;

        public string Describe(bool left) => $"at {OrientationDegrees:0.##} deg, drifting {(left ? "left" : "right")} at {TemporalFrequency:0.##} Hz";
    }

    public class XRPsysCSFTaskController : XRPsysTaskController<XRPsysCSFTaskStageInfo, XRPsysCSFTaskConfig>
    {
        protected override string TaskName => "XRPsysCSF";

        protected override IAdaptiveDifficultyAlgorithm Algorithm => _taskConfig.DifficultyAlgorithm;

        protected override bool UseCorrectIncorrect => _taskConfig.UseCorrectIncorrect;

        protected override float ItiSeconds() => RandomIti(_taskConfig.InterTrialIntervalMinimum, _taskConfig.InterTrialIntervalMaximum);

        protected override IEnumerator RunTrial(JsonObject row)
        {
            GaborConfig gabor = _taskConfig.GaborConfig;
            bool left = NextIsLeft(_taskConfig.NumLefts, _taskConfig.NumRights);
            double contrast = _taskConfig.ContrastValueSource.GetValue();
            Place(row, new Vector2(gabor.StimLocationX, gabor.StimLocationY) + _taskConfig.GridConfig.RandomSpot(_random));
            row.Add("Contrast", contrast);
            _view.stimulus.text = $"Gabor {_taskConfig.GaborModeBehavior.Describe(left)}, contrast {contrast:0.###}, " +
                $"{gabor.SpatialFrequency:0.##} cycles/deg, size {gabor.StimulusSize:0.##}";
            return AwaitAnswer(row, left, Seconds("StimulusDuration"));
        }
    }
}
