/*
 * Builds and runs the gamified Recollect Span task. CreateController converts the RecollectSpan
 * stage settings into a RecollectSpanTaskConfig, or a default one, and feeds a positive starting
 * difficulty into the configured algorithm. It then wraps the config in a
 * RecollectSpanGamifiedTaskController. StartController hands the config held in the taskConfig
 * field to GameSceneManager, and OnTaskFinished writes results and algorithm state back to the
 * stage info and script context.
 */
using BGC.Parameters;
using EFMat;
using Game_Core;
using GameUI;
using RecollectSpan;
using TaskCore;
using TaskPattern;
using Algorithm;
using Algorithm.AdaptiveDifficultyAlgorithm;
using Sequences;
using UnityEngine.UI;
using UnityEngine;

namespace Stimuli
{
    public class RecollectSpanGamifiedTaskBootstrapper : GeneralTaskBootstrapper
    {
        /// <summary>
        /// Set by CreateTaskConfig and read by StartController, so GameSceneManager receives the
        /// same config.
        /// </summary>
        protected RecollectSpanTaskConfig taskConfig;

        /// <summary>
        /// Snapshots the serialized stage info and script context into the config's logging meta
        /// when the config is built.
        /// </summary>
        private EFMatLoggingMeta GetLoggingMeta()
        {
            return new EFMatLoggingMeta()
            {
                serializedBatteryStageInfo = dcf.Serialize(),
                serializedScriptingContext = scriptContext.Serialize()
            };
        }
        
        private RecollectSpanTaskConfig CreateTaskConfig()
        {
            var stageInfo = dcf as RecollectSpanTaskStageInfo;
            
            // Saved algorithm state is loaded only when SaveAlgorithmState is set and
            // ResetAlgorithmState is not. The starting difficulty is copied separately and applied
            // to the algorithm in CreateController.
            taskConfig = stageInfo != null ? new RecollectSpanTaskConfig
            {
                taskOnlyType = stageInfo.TaskOnlyType,
                tutorialMode = stageInfo.TutorialMode,
                enablePractice = stageInfo.EnablePractice,
                enableRemedial = stageInfo.EnableRemedial,
                LoggingMeta = GetLoggingMeta(),
                stimulusSetKey = stageInfo.StimulusSetKey,
                TimingConfig = new RecollectSpanTimingConfig()
                {
                    trialTimeoutTime = 9999.0f, //timing out is now impossible as time limit timer is only active during recall manipulation phases
                    feedbackTime = (float)stageInfo.FeedbackTime,
                    feedbackLingerDuration = (float)stageInfo.FeedbackLingerDuration,
                    baseResponseTimeLimit = (float)stageInfo.BaseResponseTimeLimit,
                    additionalTimeForEachItem = (float)stageInfo.AdditionalTimeForEachItem,
                    encodeTime = (float)stageInfo.EncodeTime,
                    isiTime = (float)stageInfo.ISITime,
                    timedoutFeedbackTime = 0.5f, //not currently used in spanTask
                    useComplexTimeLimit = stageInfo.UseComplexTimeLimit,
                    complexTimeLimit = (float)stageInfo.ComplexTimeLimit
                },
                difficultyAlgorithm = stageInfo.Algorithm,
                serializedAlgorithmState = stageInfo.SaveAlgorithmState && !stageInfo.ResetAlgorithmState ? GetSavedAlgorithmState(stageInfo.AlgorithmStateKey) : default,
                startingDifficulty = stageInfo.StartingDifficulty,
                sequencesType = stageInfo.Sequence,
                usingRemedial = stageInfo.UsingRemedial,
                practiceErrorsForRemedial = stageInfo.PracticeErrorsForRemedial,
                backSpaceLimit = stageInfo.BackSpaceLimit,
                customPracticeTrials = stageInfo.CustomPracticeTrials,
                customRemedialTrials = stageInfo.CustomRemedialTrials,
                customTutorialTrials = stageInfo.CustomTutorialTrials,
                useDistractors = stageInfo.UseDistractors,
                minDistractors = stageInfo.MinDistractors,
                maxDistractorsBase = stageInfo.MaxDistractorsBase,
                maxDistractorsRatio = stageInfo.MaxDistractorsRatio,
                useComplex = stageInfo.UseComplex,
                useComplexTapping = stageInfo.UseComplexTapping,
                SessionTimedTaskProperties = stageInfo.SessionTimedTaskProperties,
                ShowSessionDebugInfo = stageInfo.ShowSessionDebug
            } : CreateDefaultTaskConfig();
            return taskConfig;
        }
        
        /// <summary>
        /// Fallback used when dcf is not a RecollectSpanTaskStageInfo. It turns tutorial mode on
        /// and uses the "example" stimulus set, a standard algorithm starting at 2, no
        /// predetermined sequences, and empty custom practice and remedial trial lists.
        /// </summary>
        private RecollectSpanTaskConfig CreateDefaultTaskConfig()
        {
            return new RecollectSpanTaskConfig()
            {
                taskOnlyType = RecollectSpanTaskConfig.TaskOnlyType.None,
                tutorialMode = true,
                enablePractice = true,
                enableRemedial = true,
                LoggingMeta = GetLoggingMeta(),
                stimulusSetKey = "example",
                TimingConfig = new RecollectSpanTimingConfig()
                {
                    feedbackTime = 2.0f,
                    feedbackLingerDuration = 1.0f,
                    trialTimeoutTime = 15.0f,
                    encodeTime = 2,
                    isiTime = 1,
                    timedoutFeedbackTime = 1.0f
                },
                difficultyAlgorithm =
                    new RecollectSpanStandardAlgorithm()
                    {
                        StartingDifficulty = 2,
                        MaximumDifficulty = 15,
                        TrialsPerLevel = 2,
                        MinimumCorrectToAdvance = 1,
                        AlwaysAdvancedToDifficulty = 4,
                        ShortCircuiting = false
                    },
                startingDifficulty = 2,
                sequencesType = new NoPredeterminedSequences(),
                usingRemedial = true,
                practiceErrorsForRemedial = 1,
                backSpaceLimit = 1,
                customPracticeTrials = "",
                customRemedialTrials = ""
            };
        }

        /// <summary>
        /// The starting difficulty is applied only when ValidInputs accepts it. For example, 0 or
        /// -1 skips the call, leaving the algorithm's own StartingDifficulty in place.
        /// </summary>
        protected override ITaskController CreateController()
        {
            var taskConfig = CreateTaskConfig();
            if (ValidInputs(taskConfig))
            {
                taskConfig.difficultyAlgorithm.ApplyAlgorithmInput(new IAdaptiveDifficultyAlgorithm.AdaptiveDifficultyAlgorithmInput(taskConfig.startingDifficulty));
            }
            // Requires GamifiedProperties to be RecollectCommonGameProperties. The progression
            // feedback screen is shown only outside tutorials.
            var gameProperties = (RecollectGamifiedTask.RecollectCommonGameProperties)((IGamifiedTaskStageInfo)dcf).GamifiedProperties;
            // The as cast yields null if Configure returns something other than a
            // RecollectSpanTaskController.
            return new RecollectGamifiedTask.RecollectSpanGamifiedTaskController().Configure(new RecollectSpanTaskControllerConfig()
            {
                viewElements = dce as RecollectSpanTaskControllerViewElements,
                taskConfig = taskConfig,
                useProgressionFeedbackScreen = !gameProperties.IsTutorial
            }) as RecollectSpanTaskController;
        }

        protected override void StartController()
        {
            // FinishTask is the completion callback and the mode panel's confirmed-quit handler
            // runs on quit.
            GameSceneManager.BeginTask((IGamifiedTaskStageInfo)dcf, taskConfig, controller, FinishTask, modePanel.OnConfirmedQuit);
        }

        /// <summary>
        /// Does nothing when dcf is not a RecollectSpanTaskStageInfo. Outputs are saved only if the
        /// controller returns a RecollectSpanTaskOutput. Algorithm state is stored under the same
        /// key that CreateTaskConfig reads.
        /// </summary>
        protected override void OnTaskFinished()
        {
            var castedStageInfo = (dcf as RecollectSpanTaskStageInfo);
            if (castedStageInfo == null)
            {
                return;
            }
            if ((controller as RecollectSpanTaskController).TaskOutput() is RecollectSpanTaskOutput taskOutput)
            {
                SaveOutputs(taskOutput);
            }

            if (castedStageInfo.SaveAlgorithmState)
            {
                SaveAlgorithmState(castedStageInfo.Algorithm, castedStageInfo.AlgorithmStateKey);
            }
            
            // Runs whether or not a task output was produced, so the script context is filled from
            // the stage info even when SaveOutputs was skipped.
            castedStageInfo.PopulateScriptContextOutputs(scriptContext);
            Debug.Log($"PolyRules timed session: repeat={castedStageInfo.SessionTimedTaskProperties.ShouldRepeat} continue={castedStageInfo.SessionTimedTaskProperties.ShouldContinueSession}");
        }
        
        /// <summary>
        /// Copies the error count and the current and highest difficulty onto the stage info, then
        /// pushes them into the script context.
        /// </summary>
        protected virtual void SaveOutputs(RecollectSpanTaskOutput taskOutput)
        {
            var stageInfo = dcf as RecollectSpanTaskStageInfo;
            stageInfo.ErrorCountOut = taskOutput.ErrorCount;
            stageInfo.CurrentDifficultyOut = taskOutput.CurrentDifficulty;
            stageInfo.HighestDifficultyOut = taskOutput.HighestDifficulty;

            stageInfo.PopulateScriptContextOutputs(scriptContext);
        }
        
        /// <summary>
        /// Accepts a config only when startingDifficulty is positive; no upper bound is checked
        /// here.
        /// </summary>
        private bool ValidInputs(RecollectSpanTaskConfig taskConfig)
        {
            if (taskConfig.startingDifficulty <= 0)
            {
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Abort is handed to GameSceneManager along with the caller's callback.
        /// </summary>
        public override void AbortTask(System.Action finishCallback)
        {
            GameSceneManager.AbortTask(finishCallback);
        }
    }
}
