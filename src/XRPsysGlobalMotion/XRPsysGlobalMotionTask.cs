/*
 * The global motion task: each trial a field of moving dots at a spot of the grid (or at the
 * override location), its signal moving left or right (the stage's base direction, or against
 * it) from shuffled batches of lefts and rights, at the level the motion option's value sources
 * give at the current difficulty. Its motion algorithm moves the dots frame by frame for the
 * stimulus duration, again from the start while no answer has come when it restarts; the answer
 * names the side.
 */
using System;
using System.Collections;
using Algorithm.AdaptiveDifficultyAlgorithm;
using LightJson;
using RDK;
using Stimuli;
using UnityEngine;
using XRPsys;

namespace XRPsysGlobalMotion
{
    public class XRPsysGlobalMotionTaskGridConfig : XRPsysTaskGridConfig
    {
    }

    public class XRPsysGlobalMotionTaskRdkStimulusRendererConfig
    {
        public RdkConfig RdkConfig;
        public int SimulationFrameRate;
        public bool AutoRestart;
        /// <summary>
        /// The dots' random seed; -1 for a new one each run.
        /// </summary>
        public int Seed;
    }

    public class XRPsysGlobalMotionTaskConfig
    {
        public int InterTrialIntervalMinimum;
        public int InterTrialIntervalMaximum;
        public bool UseLocationOverride;
        public float HorizontalLocation;
        public float VerticalLocation;
        public bool UseCorrectIncorrect;
        public int NumLefts;
        public int NumRights;
        public IAdaptiveDifficultyAlgorithm DifficultyAlgorithm;
        /// <summary>
        /// Writes the current level of the motion option into the dots' settings.
        /// </summary>
        public Action<RdkConfig> StepAndApplyMotionParams;
        public XRPsysGlobalMotionTaskRdkStimulusRendererConfig RendererConfig;
        public XRPsysGlobalMotionTaskGridConfig GridConfig;
    }

    public class XRPsysGlobalMotionTaskControllerConfig : XRPsysTaskControllerConfig<XRPsysGlobalMotionTaskConfig>
    {
    }

    public class XRPsysGlobalMotionTaskControllerViewElements : XRPsysEyeTrackingTaskViewElements
    {
    }

    /// <summary>
    /// Runs the dots of one stimulus: its motion algorithm places them, then moves them at the
    /// simulation's update rate.
    /// </summary>
    public class XRPsysGlobalMotionTaskRdkStimulusRenderer
    {
        private readonly XRPsysGlobalMotionTaskRdkStimulusRendererConfig _config;
        private readonly System.Random _random;
        private RdkContext _context;
        private float _startedAt;

        public DotData[] Dots { get; private set; }
        public int Frames { get; private set; }

        public XRPsysGlobalMotionTaskRdkStimulusRenderer(XRPsysGlobalMotionTaskRdkStimulusRendererConfig config, System.Random random)
        {
            _config = config;
            _random = config.Seed >= 0 ? new System.Random(config.Seed) : random;
        }

        public void Restart(float at)
        {
            _startedAt = at;
            _context = new RdkContext(_config.RdkConfig, _random);
            Dots = new DotData[_context.Derived.DotCount];
            _config.RdkConfig.Algorithm.InitializeDots(Dots, _context);
            Frames = 0;
        }

        /// <summary>
        /// Moves the dots through the frames due by the given seconds since the first start; false
        /// once the stimulus duration is over, unless it restarts.
        /// </summary>
        public bool Run(float seconds)
        {
            if (seconds - _startedAt >= _config.RdkConfig.StimulusDurationMs / 1000f)
            {
                if (!_config.AutoRestart)
                {
                    return false;
                }
                Restart(seconds);
            }
            int due = (int)((seconds - _startedAt) * _context.Derived.UpdatesPerSecond);
            while (Frames < due)
            {
                _config.RdkConfig.Algorithm.UpdateFrame(Dots, Frames++, _context);
            }
            return true;
        }
    }

    public class XRPsysGlobalMotionTaskController : XRPsysTaskController<XRPsysGlobalMotionTaskStageInfo, XRPsysGlobalMotionTaskConfig>
    {
        private XRPsysGlobalMotionTaskRdkStimulusRenderer _renderer;
        private Vector3? _baseDirection;

        protected override string TaskName => "XRPsysGlobalMotion";

        protected override IAdaptiveDifficultyAlgorithm Algorithm => _taskConfig.DifficultyAlgorithm;

        protected override bool UseCorrectIncorrect => _taskConfig.UseCorrectIncorrect;

        protected override float ItiSeconds() => RandomIti(_taskConfig.InterTrialIntervalMinimum, _taskConfig.InterTrialIntervalMaximum);

        protected override IEnumerator RunTrial(JsonObject row)
        {
            XRPsysGlobalMotionTaskConfig config = _taskConfig;
            RdkConfig rdk = config.RendererConfig.RdkConfig;
            _baseDirection ??= rdk.SignalDirection;
            _renderer ??= new XRPsysGlobalMotionTaskRdkStimulusRenderer(config.RendererConfig, _random);
            bool left = NextIsLeft(config.NumLefts, config.NumRights);
            config.StepAndApplyMotionParams(rdk);
            rdk.SignalDirection = left ? -_baseDirection.Value : _baseDirection.Value;
            Place(row, config.UseLocationOverride
                ? new Vector2(config.HorizontalLocation * config.GridConfig.HorizontalDegreeSeparation, config.VerticalLocation * config.GridConfig.VerticalDegreeSeparation)
                : config.GridConfig.RandomSpot(_random));
            _renderer.Restart(0f);
            row.Add("CoherencePercent", rdk.CoherencePercent).Add("DirectionRangeDeg", rdk.DirectionRangeDeg).Add("DotCount", _renderer.Dots.Length);
            _view.stimulus.text = $"{_renderer.Dots.Length} dots, moving {Side(left)}, coherence {rdk.CoherencePercent:0.#}%, direction range {rdk.DirectionRangeDeg:0.#} deg";
            return AwaitAnswer(row, left, _renderer.Run);
        }
    }
}
