/*
 * Starts a contrast-sensitivity trial run by turning the stage's saved settings into a task
 * controller. SetContextResources publishes the eye-tracking components and per-phase durations
 * into a shared context, keyed by the stage-info type, where other code can fetch them by name.
 * CreateController then builds the controller, and during that call CreateTaskConfig assembles the
 * stimulus, grid, timing and difficulty settings. Every value is read through _cSFStageInfo, so
 * the base stageInfo must be an XRPsysCSFTaskStageInfo.
 */
using System;
using Logging;

using Stimuli.StimulusData;
using Stimuli.Presentation;
using Stimuli.Input;

using XRPsysCSF;

namespace Stimuli
{
    public class XRPsysCSFTaskBootstrapper : GeneralTaskBootstrapper
    {
        /// <summary>
        /// Holds the most recent config built by CreateTaskConfig; it is overwritten on every call.
        /// </summary>
        private XRPsysCSFTaskConfig taskConfig;

        /// <summary>
        /// A hard cast, so it throws InvalidCastException if the stage info is of another type,
        /// rather than returning null.
        /// </summary>
        protected XRPsysCSFTaskStageInfo _cSFStageInfo
        {
            get
            {
				return (XRPsysCSFTaskStageInfo) stageInfo;
			}
        }
        /// <summary>
        /// Settings are read from _cSFStageInfo, not from the parameter. The viewElements casts use
        /// "as", so a view of the wrong type gives null and then a NullReferenceException on member
        /// access.
        /// </summary>
        protected override void SetContextResources(GeneralBatteryStageInfo stageInfo)
        {
            // General
			Guid newContextId = GlobalServiceProvider.GetContextId<XRPsysCSFTaskStageInfo>();

			// Viewing
            GlobalServiceProvider.AddResourceToContext<EyeTrackerWrapper>(newContextId, "eyeTrackerProxy", (viewElements as XRPsysCSFTaskControllerViewElements).eyeTrackerProxy);
			GlobalServiceProvider.AddResourceToContext<EyeFixationTracker>(newContextId, "eyeFixationTracker", (viewElements as XRPsysCSFTaskControllerViewElements).eyeFixationTracker);

			// Customized Timing for each of the trial components
			GlobalServiceProvider.AddResourceToContext<int>(newContextId, "StimulusDuration", _cSFStageInfo.StimulusDurationMS);
			// All durations are in milliseconds, copied straight from the stage fields under these
			// string keys.
			GlobalServiceProvider.AddResourceToContext<int>(newContextId, "DurableFixationDuration", _cSFStageInfo.DurableFixationTimeMS);
			GlobalServiceProvider.AddResourceToContext<int>(newContextId, "AttentionCueDuration", _cSFStageInfo.AttentionCueDurationMS);
			// The stage property PostFixationBlankMS is published as "PostFixationBlankDuration".
			// On the settings screen it appears under the display key "PostFixationMS".
			GlobalServiceProvider.AddResourceToContext<int>(newContextId, "PostFixationBlankDuration", _cSFStageInfo.PostFixationBlankMS);
			GlobalServiceProvider.AddResourceToContext<int>(newContextId, "FeedbackDuration", _cSFStageInfo.FeedbackDuration);
        }
		private XRPsysCSFTaskConfig CreateTaskConfig()
		{
			// Read once and used three ways: to build the mode's behaviour and to supply the left
			// and right counts.
			IGaborModeOption gaborMode = _cSFStageInfo.GaborProperties.GaborMode;

			GaborConfig gaborConfig = new GaborConfig()
			{
				StimulusSize = _cSFStageInfo.GaborProperties.StimulusSize,
				BackgroundLuminance = _cSFStageInfo.GaborProperties.BackgroundLuminance,
				PeakAmplitude = _cSFStageInfo.GaborProperties.PeakAmplitude,
				GaussianEnvelope = _cSFStageInfo.GaborProperties.GaussianEnvelope,
				SpatialFrequency = _cSFStageInfo.GaborProperties.SpatialFrequency,
				Ramp = _cSFStageInfo.GaborProperties.Ramp,
				Pedestal = _cSFStageInfo.GaborProperties.Pedestal,
                StimLocationX = _cSFStageInfo.GaborProperties.StimLocationX,
				StimLocationY = _cSFStageInfo.GaborProperties.StimLocationY
			};

			// These are the same instances held by the stage info, so the Initialize calls below
			// reset the stage's own objects each time a config is built.
			Algorithm.AdaptiveDifficultyAlgorithm.IAdaptiveDifficultyAlgorithm difficultyAlgorithm = _cSFStageInfo.Algorithm;
			Algorithm.ValueSource.IValueSource difficultyValueSource = _cSFStageInfo.ContrastValueSource;
			// The order matters: the algorithm is initialized first and then attached, so the
			// value source's own Initialize runs with a ready algorithm in place.
			difficultyAlgorithm.Initialize();
			difficultyValueSource.SetAlgorithm(difficultyAlgorithm);
			difficultyValueSource.Initialize();

			// The grid separations are stored as double in the settings and narrowed to float
			// here.
			taskConfig = new XRPsysCSFTaskConfig()
			{
				GaborConfig = gaborConfig,
				GaborModeBehavior = gaborMode.BuildBehavior(),
				NumLefts = gaborMode.NumLefts,
				NumRights = gaborMode.NumRights,
				InterTrialIntervalMinimum = _cSFStageInfo.InterTrialIntervalMinimumMS,
				InterTrialIntervalMaximum = _cSFStageInfo.InterTrialIntervalMaximumMS,
				DifficultyAlgorithm = difficultyAlgorithm,
				ContrastValueSource = difficultyValueSource,
				UseCorrectIncorrect = _cSFStageInfo.UseCorrectIncorrect,
				StartAtPreviousThreshold = _cSFStageInfo.StartAtPreviousThreshold,
				GridConfig = new XRPsysCSFTaskGridConfig()
				{
					numSpotsVertical = _cSFStageInfo.GridProperties.NumSpotsVertical,
					VerticalDegreeSeparation = (float)_cSFStageInfo.GridProperties.VerticalDegreeSeparation,
					numSpotsHorizontal = _cSFStageInfo.GridProperties.NumSpotsHorizontal,
					HorizontalDegreeSeparation = (float)_cSFStageInfo.GridProperties.HorizontalDegreeSeparation
				}
			};

			return taskConfig;
		}

        /// <summary>
        /// The config is built fresh inside this call, so the difficulty objects are re-initialized
        /// whenever a controller is created.
        /// </summary>
        protected override TaskPattern.ITaskController CreateController()
        {
            return (
                new XRPsysCSF.XRPsysCSFTaskController()
                    .Configure(new XRPsysCSF.XRPsysCSFTaskControllerConfig()
                        {
                            viewElements = viewElements,
							taskConfig = CreateTaskConfig()
                        }));

        }

        /// <summary>
        /// Nothing is done when the task ends.
        /// </summary>
        protected override void OnTaskFinished()
        {
        }
    }
}
