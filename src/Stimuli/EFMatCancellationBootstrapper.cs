/*
 * Prepares a visual cancellation task by applying a skin, building a task configuration from the
 * stage settings, and saving outputs once the task ends. The skin step runs before the controller
 * is created because it can replace viewElements, which CreateController then passes to the
 * controller. CreateTaskConfig copies the stage settings into the config, converts volume and
 * timing values to float, turns feedback off and attaches logging metadata that serializes both
 * the stage info and the scripting context. When the task finishes, the stage info writes its
 * outputs into the scripting context and the timed-session flags are logged.
 */
using UnityEngine;
using BGC.Scripting;
using TaskPattern;
using Skin;
using EFMatCancellation;
using EFMat;
using BGC.Parameters;
using System;

namespace Stimuli {
    /// <summary>
    /// A class responsible for setting up the EFMatCancellation task
    /// </summary>
    public class EFMatCancellationBootstrapper : GeneralTaskBootstrapper {
        /// <summary>
        /// Step to do before the controller is created
        /// </summary>
        protected override void BeforeCreateController() {
            // Must run before CreateController: it may overwrite viewElements, and the controller
            // is configured with whatever viewElements holds at that point.
            ApplySkin();
        }

        /// <summary>
        /// Create the task controller
        /// </summary>
        /// <returns>the task controller</returns>
        /// <exception cref="InvalidCastException"></exception>
        protected override ITaskController CreateController() {
            // create the task controller
            return 
                new EFMatCancellationTaskController()
                .Configure(new EFMatCancellationTaskControllerConfig() {
                    viewElements = (EFMatCancellationTaskControllerViewElements)(object)viewElements,
                    taskConfig = CreateTaskConfig()
                }) as EFMatCancellationTaskController;
        }

        /// <summary>
        /// Create the task config
        /// </summary>
        /// <returns>the TaskConfig</returns>
        private EFMatCancellationTaskConfig CreateTaskConfig() {
            // Casting through object compiles for any type of taskStageInfo but throws
            // InvalidCastException at runtime unless the instance really is an
            // EFMatCancellationTaskStageInfo; ApplySkin and SaveOutputs use the same cast.
            EFMatCancellationTaskStageInfo ts = (EFMatCancellationTaskStageInfo)(object)taskStageInfo;

            // Create Logging Meta
            EFMatLoggingMeta loggingMeta = new EFMatLoggingMeta {
                serializedBatteryStageInfo = ts.Serialize(),
                serializedScriptingContext = scriptContext.Serialize(),
                includeFeedbackTimeInReactionTime = ts.IncludeFeedbackTimeInReactionTime,
            };

            // Create Task Config
            return new EFMatCancellationTaskConfig {
                taskOnlyType = ts.TaskOnlyType,
                tutorialType = ts.TutorialType,

                enableFeedbackAudio = ts.EnableFeedbackAudio,
                masterVolume = (float) ts.MasterVolume,

                enableFirstPracticeTrial = ts.EnableFirstPracticeTrial,

                enableDogPractice = ts.EnableDogPractice,
                enableDogRemedial = ts.EnableDogRemedial,
                enableDogAssessment = ts.EnableDogAssessment,

                enableCatPractice = ts.EnableCatPractice,
                enableCatRemedial = ts.EnableCatRemedial,
                enableCatAssessment = ts.EnableCatAssessment,

                enableMixedPractice = ts.EnableMixedPractice,
                enableMixedRemedial = ts.EnableMixedRemedial,
                enableMixedAssessment = ts.EnableMixedAssessment,

                loggingMeta = loggingMeta,
                
                stimSetType = ts.StimSet,
                EnableInstructions = ts.EnableInstructions,
                EnableCircularOutline = ts.EnableCircularOutline,
                EnableCircularOutlineForMockTrial = ts.EnableCircularOutlineForMockTrial,
                ShowScore = ts.ShowScore,
                UsingRandomTargets = ts.UsingRandomTargets,
                UsingRandomDistribution = ts.UsingRandomDistribution,
                Algorithm = ts.Algorithm,

                PracticeBlockAmount = ts.PracticeBlockAmount,
                SingleBlockAmount = ts.SingleBlockAmount,
                MixedBlockAmount = ts.MixedBlockAmount,
                practiceErrorsForRemedial = ts.PracticeErrorsForRemedial,

                TimingConfig = new EFMatCancellationTimingConfig {
                    singleBlockLength = ts.SingleBlockLength,
                    mixedBlockLength = ts.MixedBlockLength,
                    timePerRow = (float) ts.TimePerRow,
                    itiTime = (float) ts.ITITime,
                    speedModifier = (float) ts.SpeedModifier,
                },

                showFeedback = false,

                NumberOfSetsPerBlock = ts.NumOfSetsPerBlock,
                SessionTimedTaskProperties = ts.SessionTimedTaskProperties,
                ShowSessionDebugInfo = ts.ShowSessionDebug
            };
        }

        /// <summary>
        /// Outputs to be saved per-task
        /// </summary>
        protected override void OnTaskFinished() {
            // Outputs are written only here, at task end.
            SaveOutputs();
        }

		/// <summary>
		/// Save certain parameters from this script as outputs.
		/// </summary>
		private void SaveOutputs() {
            EFMatCancellationTaskStageInfo ts = (EFMatCancellationTaskStageInfo)(object)taskStageInfo;
            // Copies this stage's results into the shared scripting context, which
            // CreateTaskConfig serialized into the logging metadata earlier.
            ts.PopulateScriptContextOutputs(scriptContext);
            // Reports the repeat and continue flags held by the timed-session properties, the same
            // object given to the task config as SessionTimedTaskProperties.
            Debug.Log($"GoNoGo timed session: repeat={ts.SessionTimedTaskProperties.ShouldRepeat} continue={ts.SessionTimedTaskProperties.ShouldContinueSession}");
		}

        /// <summary>
        /// Apply the skin for the task
        /// </summary>
        private void ApplySkin() {
            // GameObject.Find returns null when no active object has this name, so a missing
            // provider object is handled the same way as a missing component.
            GameObject skinProviderObject = GameObject.Find("SkinProvider");
            SkinProvider skinProvider = skinProviderObject != null ? skinProviderObject.GetComponent<SkinProvider>() : null;
            // Without a provider, neither the skin nor viewElements is changed, and the controller
            // uses the existing viewElements.
            if (skinProvider == null) {
                return;
            }

            // set the skin based from the task stage info
            EFMatCancellationTaskStageInfo ts = (EFMatCancellationTaskStageInfo)(object)taskStageInfo;
            // The skin is applied before the view elements are read, so they are taken from the
            // provider after SkinType is in effect. If the provider's elements are not
            // EFMatCancellationTaskControllerViewElements, the as cast leaves viewElements null.
            skinProvider.ApplySkin(ts.SkinType);

            // set the skin view elements
            viewElements = skinProvider.GetControllerViewElements() as EFMatCancellationTaskControllerViewElements;
        }
    }
}
