/*
 * Starts a gaze-steadiness trial run from its stage settings. SetContextResources publishes the
 * eye-tracking components and four phase durations into a shared context keyed by the stage-info
 * type. CreateController then builds the controller, and CreateTaskConfig runs during that call to
 * copy the flicker timings, feedback time, blind-spot option and fixation radii into a task
 * config. The base stageInfo must be an XRPsysFixationStabilityTaskStageInfo for the cast property
 * to work.
 */
using System;
using XRPsysFixationStability;
using Logging;

using Stimuli.StimulusData;
using Stimuli.Presentation;
using Stimuli.Input;

namespace Stimuli
{
    public class XRPsysFixationStabilityTaskBootstrapper : GeneralTaskBootstrapper
    {
        /// <summary>
        /// Overwritten every time CreateTaskConfig runs.
        /// </summary>
        private XRPsysFixationStabilityTaskConfig taskConfig;

        /// <summary>
        /// A hard cast, so a stage info of any other type throws instead of yielding null.
        /// </summary>
        protected XRPsysFixationStabilityTaskStageInfo _fixationStabilityStageInfo
        {
            get
            {
				return (XRPsysFixationStabilityTaskStageInfo) stageInfo;
			}
        }
        /// <summary>
        /// The parameter is not read; values come from the cast property. A view that is not the
        /// fixation-stability type yields null through "as", and member access then throws.
        /// </summary>
        protected override void SetContextResources(GeneralBatteryStageInfo stageInfo)
        {
            // General
			Guid newContextId = GlobalServiceProvider.GetContextId<XRPsysFixationStabilityTaskStageInfo>();

			// Viewing
            GlobalServiceProvider.AddResourceToContext<EyeTrackerWrapper>(newContextId, "eyeTrackerProxy", (viewElements as XRPsysFixationStabilityTaskControllerViewElements).eyeTrackerProxy);
			GlobalServiceProvider.AddResourceToContext<EyeFixationTracker>(newContextId, "eyeFixationTracker", (viewElements as XRPsysFixationStabilityTaskControllerViewElements).eyeFixationTracker);

			// Customized Timing for each of the trial components
			GlobalServiceProvider.AddResourceToContext<int>(newContextId, "iTIDuration", _fixationStabilityStageInfo.ITIDurationMS);
			GlobalServiceProvider.AddResourceToContext<int>(newContextId, "DurableFixationDuration", _fixationStabilityStageInfo.DurableFixationTimeMS);
			GlobalServiceProvider.AddResourceToContext<int>(newContextId, "AttentionCueDuration", _fixationStabilityStageInfo.AttentionCueDurationMS);
			// The forced-stimulus time is published here and is also copied into the task config
			// below.
			GlobalServiceProvider.AddResourceToContext<int>(newContextId, "ForceStimulusDuration", _fixationStabilityStageInfo.ForceStimulusDurationMS);
        }

		/// <summary>
		/// The two radii are narrowed from double to float. The scotoma option object is passed on
		/// as-is, not copied.
		/// </summary>
		private XRPsysFixationStabilityTaskConfig CreateTaskConfig()
		{

			taskConfig = new XRPsysFixationStabilityTaskConfig()
			{
				StimFlickerDurationMinimum = _fixationStabilityStageInfo.StimulusFlickerDurationMinimumMS,
				StimFlickerDurationMaximum = _fixationStabilityStageInfo.StimulusFlickerDurationMaximumMS,
				StimFlickerDurationStepSize = _fixationStabilityStageInfo.StimulusFlickerDurationStepSizeMS,
				StimFlickerOffDuration = _fixationStabilityStageInfo.StimulusFlickerOffDurationMS,
				StimFlickerOnDuration = _fixationStabilityStageInfo.StimulusFlickerOnDurationMS,
				ForceStimDuration = _fixationStabilityStageInfo.ForceStimulusDurationMS,
				FeedbackDuration = _fixationStabilityStageInfo.FeedbackDurationMS,
				ScotomaProperties = _fixationStabilityStageInfo.ScotomaProperties,
				FixationRadius = (float)_fixationStabilityStageInfo.FixationRadius,
				CentralFixationDeadzoneRadius = (float)_fixationStabilityStageInfo.CentralFixationDeadzoneRadius
			};

			return taskConfig;
		}

        /// <summary>
        /// A new config is built on each call.
        /// </summary>
        protected override TaskPattern.ITaskController CreateController()
        {
            return (
                new XRPsysFixationStability.XRPsysFixationStabilityTaskController()
                    .Configure(new XRPsysFixationStability.XRPsysFixationStabilityTaskControllerConfig()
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
