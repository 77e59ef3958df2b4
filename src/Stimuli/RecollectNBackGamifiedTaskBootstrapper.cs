/*
 * Builds and runs the gamified Recollect NBack task from a CoreNBack stage info. CreateController
 * turns the stage settings into a CoreNBackTaskConfig, or a default one, and lets ApplyInputs push
 * the starting difficulty and trial count into the configured adaptive algorithm. It then wraps
 * the config in a RecollectNBackGamifiedTaskController. StartController hands the config held in
 * the taskConfig field to GameSceneManager. OnTaskFinished copies results back to the stage info
 * and script context, stores algorithm state under AlgorithmStateKey, and releases the sound
 * bundle that BeforeCreateController loaded.
 */
using BGC.Parameters;
using EFMat;
using Game_Core;
using GameUI;
using System.Linq;
using TaskCore;
using TaskPattern;
using UnityEngine;
using UnityEngine.UI;
using Algorithm;
using Algorithm.AdaptiveDifficultyAlgorithm;
using Algorithm.AdaptiveDifficultyAlgorithm.RecencyWeightedAlgorithm;
using Algorithm.AdaptiveDifficultyAlgorithm.OnlineWeightedAlgorithm;
using Algorithm.AdaptiveDifficultyAlgorithm.SimpleStaircase;

namespace Stimuli
{
    public class RecollectNBackGamifiedTaskBootstrapper : GeneralTaskBootstrapper
    {
        /// <summary>
        /// Assigned inside CreateTaskConfig and read by StartController, so GameSceneManager
        /// receives the same config that ApplyInputs adjusted.
        /// </summary>
        protected CoreNBack.CoreNBackTaskConfig taskConfig;

        /// <summary>
        /// Captures the serialized stage info and script context at the moment the config is built.
        /// </summary>
        private EFMatLoggingMeta GetLoggingMeta()
        {
            return new EFMatLoggingMeta()
            {
                serializedBatteryStageInfo = dcf.Serialize(),
                serializedScriptingContext = scriptContext.Serialize()
            };
        }
        
        //Attempts to convert from input properties -> task config, will use defaults when nulls exist
        private CoreNBack.CoreNBackTaskConfig CreateTaskConfig()
        {
            var stageInfo = dcf as CoreNBackTaskStageInfo;

            // Gives the stimulus set for each StimType, used only when the stage's StimulsSetKey
            // is null or empty.
            var stimulusSetMapping = new System.Collections.Generic.Dictionary<CoreNBack.CoreNBackDatasetItem.StimType, string>();
            stimulusSetMapping.Add(CoreNBack.CoreNBackDatasetItem.StimType.Veggies, "example");
            stimulusSetMapping.Add(CoreNBack.CoreNBackDatasetItem.StimType.Animals, "animals");
            stimulusSetMapping.Add(CoreNBack.CoreNBackDatasetItem.StimType.Vehicles, "cars");
            // This works out to: the type is not Assessment and remedial or practice is enabled.
            // For example, TaskOnlyType None with EnablePractice true logs the error, while
            // Assessment never does. The error is only logged, and building the config continues.
            if (stageInfo.TaskOnlyType != CoreNBack.CoreNBackTaskConfig.TaskOnlyType.Assessment &&
                !(stageInfo.TaskOnlyType == CoreNBack.CoreNBackTaskConfig.TaskOnlyType.Assessment ||
                 (stageInfo.TaskOnlyType != CoreNBack.CoreNBackTaskConfig.TaskOnlyType.Assessment &&
                  !stageInfo.EnableRemedial && !stageInfo.EnablePractice)))
            {
                Debug.LogError("Current only Assessment tasks are supported for Recollect NBack Task");
            }
            // A StimType with no entry above makes the indexer throw KeyNotFoundException, even
            // when an explicit StimulsSetKey would have been used.
            var stimSetName = (stimulusSetMapping)[stageInfo.StimType];

            // Saved algorithm state is loaded only when SaveAlgorithmState is set and
            // ResetAlgorithmState is not; otherwise the field stays default. Each fixed trial list
            // is parsed from comma-separated text, trimming and dropping blank entries, so " 3,
            // 5,,7 " gives [3, 5, 7]. Blank text gives null, and any non-integer entry makes
            // int.Parse throw FormatException.
            taskConfig = stageInfo != null ? new CoreNBack.CoreNBackTaskConfig()
            {
                LoggingMeta = GetLoggingMeta(),
                taskOnlyType = stageInfo.TaskOnlyType,
                tutorialMode = stageInfo.TutorialMode,
                enablePractice = stageInfo.EnablePractice,
                enableRemedial = stageInfo.EnableRemedial,
                stimulusSetKey = string.IsNullOrEmpty(stageInfo.StimulsSetKey) ? (stimSetName) : stageInfo.StimulsSetKey,
                stimType = stageInfo.StimType,
                numTrials = stageInfo.NumTrials,
                numTargets = stageInfo.NumTargets,
                numLures = stageInfo.NumLures,
                numItemsInStimSet = stageInfo.NumItemsInStimSet,
                TimingConfig = new CoreNBack.CoreNBackTimingConfig()
                {
                    trialTimeoutTime = 99999.0f, //timing out is now impossible as RSVP is relatively fixed timing without change (user input doesn't require faster processing)
                    feedbackLingerDuration = (float)stageInfo.FeedbackLingerDuration,
                    itiAfterFeedback = (float)stageInfo.ITIAfterFeedback
                },
                difficultyAlgorithm = stageInfo.Algorithm,
                serializedAlgorithmState = stageInfo.SaveAlgorithmState && !stageInfo.ResetAlgorithmState ? GetSavedAlgorithmState(stageInfo.AlgorithmStateKey) : default,
                fixedPracticeTrials = !string.IsNullOrWhiteSpace(stageInfo.FixedPracticeTrials) ? stageInfo.FixedPracticeTrials.Split(',').Select(x => x.Trim()).Where(x => !string.IsNullOrWhiteSpace(x)).Select(int.Parse).ToList() : null,
                fixedRemedialTrials = !string.IsNullOrWhiteSpace(stageInfo.FixedRemedialTrials) ? stageInfo.FixedRemedialTrials.Split(',').Select(x => x.Trim()).Where(x => !string.IsNullOrWhiteSpace(x)).Select(int.Parse).ToList() : null,
                fixedTutorialTrials = !string.IsNullOrWhiteSpace(stageInfo.FixedTutorialTrials) ? stageInfo.FixedTutorialTrials.Split(',').Select(x => x.Trim()).Where(x => !string.IsNullOrWhiteSpace(x)).Select(int.Parse).ToList() : null,
                DifficultyChange = SetDifficultyChangeProperties(),
                StimSizeScale = stageInfo.StimSizeScale,
                ShowAssessmentFeedback = stageInfo.ShowAssessmentFeedback,
                showFeedbackSquare = stageInfo.ShowFeedbackSquare,
                SessionTimedTaskProperties = stageInfo.SessionTimedTaskProperties,
                ShowSessionDebugInfo = stageInfo.ShowSessionDebug
            } : CreateDefaultTaskConfig();
            return taskConfig;
        }

        /// <summary>
        /// Publishes the tutorial remedial limit as an int resource under the
        /// RecollectNBackGamifiedTaskStageInfo context id. The cast requires GamifiedProperties to
        /// be RecollectCommonGameProperties, otherwise it throws InvalidCastException.
        /// </summary>
        protected override void SetContextResources(GeneralBatteryStageInfo stageInfo)
        {
            GlobalServiceProvider.AddResourceToContext<int>(GlobalServiceProvider.GetContextId<RecollectNBackGamifiedTaskStageInfo>(),
                "tutorialRemedialLimit", ((RecollectGamifiedTask.RecollectCommonGameProperties)((IGamifiedTaskStageInfo)stageInfo).GamifiedProperties).TutorialRemedialLimit);
        }

        /// <summary>
        /// Copies the three difficulty-change settings from the stage's
        /// NBackDifficultyChangeProperties into a CoreNBackDifficultyChange and returns the result
        /// of Initialize(1) on it. Derived classes can override this.
        /// </summary>
        protected virtual CoreNBack.CoreNBackDifficultyChange SetDifficultyChangeProperties()
        {
            var stageInfo = dcf as CoreNBackTaskStageInfo;
            return new CoreNBack.CoreNBackDifficultyChange()
            {
                TargetDifficulties = ((NBackDifficultyChangeProperties)stageInfo.DifficultyChangeProperties).TargetDifficulties,
                TriggerOnAnyChange = ((NBackDifficultyChangeProperties)stageInfo.DifficultyChangeProperties).TriggerOnAnyChange,
                DifficultyChangedBehavior = ((NBackDifficultyChangeProperties)stageInfo.DifficultyChangeProperties).DifficultyChangedBehavior
            }.Initialize(1);
        }

        /// <summary>
        /// Fallback used by CreateTaskConfig when stageInfo is null. It sets 40 trials on the
        /// "example" stimulus set with a standard progression algorithm and fixed timing, and
        /// leaves DifficultyChange, StimSizeScale and the session fields at their defaults.
        /// </summary>
        private CoreNBack.CoreNBackTaskConfig CreateDefaultTaskConfig()
        {
            return new CoreNBack.CoreNBackTaskConfig()
            {
                LoggingMeta = GetLoggingMeta(),
                taskOnlyType = CoreNBack.CoreNBackTaskConfig.TaskOnlyType.None,
                tutorialMode = false,
                enablePractice = true,
                enableRemedial = true,
                stimulusSetKey = "example",
                numTrials = 40,
                numTargets = 12,
                numLures = 12,
                numItemsInStimSet = 6,
                difficultyAlgorithm =
                    new CoreNBackStandardProgressionMaxErrorsAlgorithm()
                    {
                        StartingDifficulty = 2,
                        MaximumDifficulty = 15,
                        TrialsPerLevel = 2,
                        MaximumErrorsToAdvance = 2,
                        AlwaysAdvancedToDifficulty = 4,
                        ShortCircuiting = false
                    },
                TimingConfig = new CoreNBack.CoreNBackTimingConfig()
                {
                    trialTimeoutTime = 2.5f,
                    feedbackLingerDuration = 0.3f,
                    itiAfterFeedback = 0.2f
                }
            };
        }

        /// <summary>
        /// Overrides StartingDifficulty on each recognized algorithm type. For the staircase,
        /// online-weighted and recency-weighted families, it also sets the trial-count override
        /// when the termination rule is that family's own TrialCountTermination. Any other
        /// algorithm or termination rule is left as configured.
        /// </summary>
        protected virtual void ApplyInputs(CoreNBack.CoreNBackTaskConfig taskConfig)
        {
            var stageInfo = dcf as CoreNBackTaskStageInfo;

            if (taskConfig.difficultyAlgorithm is CoreNBackStandardProgressionMaxErrorsAlgorithm maxError)
            {
                maxError.StartingDifficulty = stageInfo.StartingDifficulty;
            }

            if (taskConfig.difficultyAlgorithm is CoreNBackSimpleStaircaseAlgorithm simpleStaircase)
            {
                simpleStaircase.StartingDifficulty = stageInfo.StartingDifficulty;
                // Each algorithm family declares its own TrialCountTermination type, hence the
                // fully qualified names; a rule from another family does not match here.
                if (simpleStaircase.TerminationRule is Algorithm.AdaptiveDifficultyAlgorithm.SimpleStaircase.TrialCountTermination trialCountTermination)
                {
                    trialCountTermination.SetTrialCountOverride(stageInfo.NumTrials);
                }
            }
            
            if (taskConfig.difficultyAlgorithm is CoreNBackOnlineWeightedAlgorithm onlineWeighted)
            {
                onlineWeighted.StartingDifficulty = stageInfo.StartingDifficulty;
                if (onlineWeighted.TerminationRule is Algorithm.AdaptiveDifficultyAlgorithm.OnlineWeightedAlgorithm.TrialCountTermination trialCountTermination)
                {
                    trialCountTermination.SetTrialCountOverride(stageInfo.NumTrials);
                }
            }
            
            if (taskConfig.difficultyAlgorithm is CoreNBackRecencyWeightedAlgorithm recencyWeighted)
            {
                recencyWeighted.StartingDifficulty = stageInfo.StartingDifficulty;
                if (recencyWeighted.TerminationRule is Algorithm.AdaptiveDifficultyAlgorithm.RecencyWeightedAlgorithm.TrialCountTermination trialCountTermination)
                {
                    trialCountTermination.SetTrialCountOverride(stageInfo.NumTrials);
                }
            }
        }

        /// <summary>
        /// CreateTaskConfig must run before ApplyInputs, because ApplyInputs reads and adjusts the
        /// config's algorithm. The local taskConfig refers to the same object as the field.
        /// </summary>
        protected override ITaskController CreateController()
        {
            var taskConfig = CreateTaskConfig();
            
            ApplyInputs(taskConfig);
            // The progression feedback screen is shown only outside tutorials. If
            // GamifiedProperties is not RecollectCommonGameProperties, the cast throws
            // InvalidCastException.
            var gameProperties = (RecollectGamifiedTask.RecollectCommonGameProperties)((IGamifiedTaskStageInfo)dcf).GamifiedProperties;
            return new RecollectGamifiedTask.RecollectNBackGamifiedTaskController().Configure(new CoreNBack.CoreNBackTaskControllerConfig()
            {
                viewElements = dce as CoreNBack.CoreNBackTaskControllerViewElements,
                taskConfig = taskConfig,
                useProgressionFeedbackScreen = !gameProperties.IsTutorial
            });
        }

        /// <summary>
        /// Resolves stage parameters from the script context and loads the shared static sound
        /// bundle, which OnTaskFinished releases with ReleaseBundle(true).
        /// </summary>
        protected override void BeforeCreateController()
        {
            dcf.InitializeParameters(scriptContext);
            RecollectGamifiedTask.RecollectCommonGameProperties.staticSoundBundle.LoadBundle();
        }

        protected override void StartController()
        {
            // FinishTask is the completion callback and the mode panel's confirmed-quit handler
            // runs on quit. taskConfig here is the field set during CreateController.
            GameSceneManager.BeginTask((IGamifiedTaskStageInfo)dcf, taskConfig, controller, FinishTask, modePanel.OnConfirmedQuit);
        }

        /// <summary>
        /// Outputs are saved only when the controller reports a CoreNBackTaskOutput. Algorithm
        /// state is written under the same AlgorithmStateKey that CreateTaskConfig reads, so a
        /// later run can load it unless ResetAlgorithmState is set.
        /// </summary>
        protected override void OnTaskFinished()
        {
            if ((controller as CoreNBack.CoreNBackTaskController).TaskOutput() is CoreNBack.CoreNBackTaskOutput taskOutput)
            {
                SaveOutputs(taskOutput);
            }

            var castedStageInfo = (dcf as CoreNBackTaskStageInfo);
            if (castedStageInfo.SaveAlgorithmState)
            {
                SaveAlgorithmState(castedStageInfo.Algorithm, castedStageInfo.AlgorithmStateKey);
            }
            RecollectGamifiedTask.RecollectCommonGameProperties.staticSoundBundle.ReleaseBundle(true);
        }

        /// <summary>
        /// Copies the error count and difficulty results onto the stage info and mirrors the
        /// recency-weighted algorithm's CurrentAccuracy into AccuracyOut. It then pushes all
        /// outputs into the script context.
        /// </summary>
        protected virtual void SaveOutputs(CoreNBack.CoreNBackTaskOutput taskOutput)
        {
            var stageInfo = dcf as CoreNBackTaskStageInfo;
            stageInfo.ErrorCountOut = taskOutput.ErrorCount;
            stageInfo.CurrentDifficultyOut = taskOutput.CurrentDifficulty;
            stageInfo.HighestDifficultyOut = taskOutput.HighestDifficulty;

            if (stageInfo.Algorithm is CoreNBackRecencyWeightedAlgorithm recencyAlgorithm)
            {
                recencyAlgorithm.AccuracyOut = recencyAlgorithm.CurrentAccuracy;
            }

            stageInfo.PopulateScriptContextOutputs(scriptContext);
        }
        
        /// <summary>
        /// Abort is handed entirely to GameSceneManager along with the caller's callback.
        /// </summary>
        public override void AbortTask(System.Action finishCallback)
        {
            GameSceneManager.AbortTask(finishCallback);
        }
    }
}
