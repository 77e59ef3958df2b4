/*
 * Starts the n-back task from a battery stage and writes its results back when it finishes.
 * DoBeginTask builds logging metadata, applies a skin, initializes stage parameters and hands off
 * to BeginEFMatTask. CreateController builds a task config from the stage info, then ApplyInputs
 * pushes the stage's starting difficulty and trial count into whichever difficulty algorithm is
 * configured. On FinishTask, SaveOutputs copies error and difficulty results onto the stage info
 * and fills the script context. If saving is enabled, it also stores the algorithm state under the
 * same key CreateTaskConfig loads it from.
 */
using System.Collections.Generic;
using System.Linq;
using BGC.Scripting;
using BGC.Tasks;
using BGC.UI.Tasks;
using EFMat;
using Skin;
using UnityEngine;
using Stimuli;
using Algorithm.AdaptiveDifficultyAlgorithm.OnlineWeightedAlgorithm;
using Algorithm.AdaptiveDifficultyAlgorithm.RecencyWeightedAlgorithm;
using Algorithm.AdaptiveDifficultyAlgorithm.SimpleStaircase;
using Algorithm.AdaptiveDifficultyAlgorithm.StandardProgression;
using BGC.Parameters;
using LightJson;
using UI;
using Utilities.LogString;

namespace CoreNBack
{
    /// <summary>
    /// Handles Battery instantiations for CNB.
    /// </summary>
    public class CoreNBackTaskModePanel : EFMatTaskModePanel
    {
        /// <summary>
        /// Serialized view elements, replaced by the skin provider's elements when ApplySkin finds
        /// a provider.
        /// </summary>
        [SerializeField] protected CoreNBackTaskControllerViewElements controllerViewElements;

        /// <summary>
        /// Function to create the CNB task controller with the model properly setup. Uses JSON on battery.
        /// </summary>
        protected override EFMatGeneralTaskController CreateController()
        {
            // ApplyInputs runs on the finished config so that the starting difficulty and
            // trial-count overrides reach the algorithm before the controller is configured.
            CoreNBackTaskConfig taskConfig = CreateTaskConfig();
            ApplyInputs(taskConfig);

            // The progression feedback screen is always on for controllers built here. The as cast
            // returns null if Configure yields another controller type.
            return new CoreNBackTaskController().Configure(new CoreNBackTaskControllerConfig
            {
                viewElements = controllerViewElements, taskConfig = taskConfig, useProgressionFeedbackScreen = true
            }) as CoreNBackTaskController;
        }

        private CoreNBackTaskConfig CreateTaskConfig()
        {
            var controlledStageInfo = baseStageInfo as CoreNBackTaskStageInfo;
            // Fallback stimulus-set keys per stimulus type, used when the stage gives no key of
            // its own. The lookup below throws KeyNotFoundException for a stimulus type that is
            // not one of these four entries.
            var defaultStimulusFromStimType = new Dictionary<CoreNBackDatasetItem.StimType, string>();
            defaultStimulusFromStimType.Add(CoreNBackDatasetItem.StimType.Veggies, "example");
            defaultStimulusFromStimType.Add(CoreNBackDatasetItem.StimType.Animals, "animals");
            defaultStimulusFromStimType.Add(CoreNBackDatasetItem.StimType.Vehicles, "cars");
            defaultStimulusFromStimType.Add(CoreNBackDatasetItem.StimType.Circles, "circles");
            
            string defaultStimulusSet = defaultStimulusFromStimType[controlledStageInfo.StimType];
            
            if (controlledStageInfo != null)
            {
                // Stage settings are copied one to one, except for three derived fields.
                // stimulusSetKey falls back to the per-type default when the stage key is null or
                // empty. serializedAlgorithmState is an empty JsonValue unless saving is on and
                // reset is off; in that case the saved state is loaded by AlgorithmStateKey. Each
                // fixed trial list is parsed from a comma list: " 1, 2, ,3 " becomes [1, 2, 3], a
                // blank string gives null, and a non-integer entry makes int.Parse throw
                // FormatException.
                CoreNBackTaskConfig taskConfig = new CoreNBackTaskConfig()
                {
                    LoggingMeta = _loggingMeta,
                    taskOnlyType = controlledStageInfo.TaskOnlyType,
                    tutorialMode = controlledStageInfo.TutorialMode,
                    enablePractice = controlledStageInfo.EnablePractice,
                    enableRemedial = controlledStageInfo.EnableRemedial,
                    stimulusSetKey = string.IsNullOrEmpty((controlledStageInfo.StimulsSetKey)) ? defaultStimulusSet : controlledStageInfo.StimulsSetKey,
                    stimType = controlledStageInfo.StimType,
                    numTrials = controlledStageInfo.NumTrials,
                    numTargets = controlledStageInfo.NumTargets,
                    numLures = controlledStageInfo.NumLures,
                    numItemsInStimSet = controlledStageInfo.NumItemsInStimSet,
                    TimingConfig = new CoreNBackTimingConfig
                    {
                        trialTimeoutTime = controlledStageInfo.ResponseTimeoutTime,
                        feedbackLingerDuration = controlledStageInfo.FeedbackLingerDuration,
                        itiAfterFeedback = controlledStageInfo.ITIAfterFeedback
                    },
                    difficultyAlgorithm = controlledStageInfo.Algorithm,
                    serializedAlgorithmState = (!controlledStageInfo.SaveAlgorithmState || controlledStageInfo.ResetAlgorithmState)
                        ? new JsonValue()
                        : GeneralTaskBootstrapper.GetSavedAlgorithmState(controlledStageInfo.AlgorithmStateKey),
                    fixedPracticeTrials =
                        string.IsNullOrWhiteSpace(controlledStageInfo.FixedPracticeTrials)
                            ? null
                            : controlledStageInfo.FixedPracticeTrials
                                .Split(',')
                                .Select(x => x.Trim())
                                .Where(x => !string.IsNullOrWhiteSpace(x))
                                .Select(int.Parse).ToList()
                    ,
                    fixedRemedialTrials =
                        string.IsNullOrWhiteSpace(controlledStageInfo.FixedRemedialTrials)
                            ? null
                            : controlledStageInfo.FixedRemedialTrials
                                .Split(',')
                                .Select(x => x.Trim())
                                .Where(x => !string.IsNullOrWhiteSpace(x))
                                .Select(int.Parse).ToList()
                    ,
                    fixedTutorialTrials =
                        string.IsNullOrWhiteSpace(controlledStageInfo.FixedTutorialTrials)
                            ? null
                            : controlledStageInfo.FixedTutorialTrials
                                .Split(',')
                                .Select(x => x.Trim())
                                .Where(x => !string.IsNullOrWhiteSpace(x))
                                .Select(int.Parse).ToList()
                    ,
                    enableAudio = controlledStageInfo.EnableAudio,

                    DifficultyChange = SetDifficultyChangeProperties(),
                    StimSizeScale = controlledStageInfo.StimSizeScale,
                    ShowAssessmentFeedback = controlledStageInfo.ShowAssessmentFeedback,
                    showFeedbackSquare = controlledStageInfo.ShowFeedbackSquare,
                    SessionTimedTaskProperties = controlledStageInfo.SessionTimedTaskProperties,
                    ShowSessionDebugInfo = controlledStageInfo.ShowSessionDebug,
                    disableBackgroundImage = controlledStageInfo.DisableBackgroundImage,
                };

                return taskConfig;
            }
            else
            {
                return CreateDefaultTaskConfig();
            }
        }

        protected virtual CoreNBackDifficultyChange SetDifficultyChangeProperties()
        {
            // Each cast to NBackDifficultyChangeProperties throws InvalidCastException if the
            // stage holds another kind of difficulty-change properties. The config receives
            // whatever Initialize returns.
            var controlledStageInfo = baseStageInfo as CoreNBackTaskStageInfo;
            
            return new CoreNBackDifficultyChange
            {
                TargetDifficulties = ((NBackDifficultyChangeProperties)controlledStageInfo.DifficultyChangeProperties).TargetDifficulties,
                TriggerOnAnyChange = ((NBackDifficultyChangeProperties)controlledStageInfo.DifficultyChangeProperties).TriggerOnAnyChange,
                DifficultyChangedBehavior = ((NBackDifficultyChangeProperties)controlledStageInfo.DifficultyChangeProperties).DifficultyChangedBehavior
            }.Initialize();
        }
        
        private CoreNBackTaskConfig CreateDefaultTaskConfig()
        {
            // The defaults use a max-errors progression that starts at difficulty 2 and is capped
            // at 15. Difficulty-change, audio and feedback options are not set, so they keep the
            // config type's defaults.
            return new CoreNBackTaskConfig()
            {
                LoggingMeta = _loggingMeta,
                taskOnlyType = CoreNBackTaskConfig.TaskOnlyType.None,
                tutorialMode = false,
                enablePractice = true,
                enableRemedial = true,
                stimulusSetKey = "example",
                numTrials = 40,
                numTargets = 12,
                numLures = 12,
                numItemsInStimSet = 6,
                difficultyAlgorithm = new CoreNBackStandardProgressionMaxErrorsAlgorithm()
                {
                    StartingDifficulty = 2,
                    MaximumDifficulty = 15,
                    TrialsPerLevel = 2,
                    MaximumErrorsToAdvance = 2,
                    AlwaysAdvancedToDifficulty = 4,
                    ShortCircuiting = false
                },
                TimingConfig = new CoreNBackTimingConfig
                { 
                    trialTimeoutTime = 2.5f,
                    feedbackLingerDuration = .3f,
                    itiAfterFeedback = .2f
                }
            };
        }

        protected virtual void ApplyInputs(CoreNBackTaskConfig taskConfig)
        {
            var stageInfo = baseStageInfo as CoreNBackTaskStageInfo;
            
            // Each recognised algorithm type gets the stage's StartingDifficulty, overwriting any
            // value it already held. An algorithm of none of these types is left unchanged, and
            // the max-errors algorithm gets no trial-count override.
            if (taskConfig.difficultyAlgorithm is CoreNBackStandardProgressionMaxErrorsAlgorithm maxErrorAlgo)
            {
                maxErrorAlgo.StartingDifficulty = stageInfo.StartingDifficulty;
            }
            
            if (taskConfig.difficultyAlgorithm is CoreNBackSimpleStaircaseAlgorithm staircaseAlgo)
            {
                staircaseAlgo.StartingDifficulty = stageInfo.StartingDifficulty;
                // The three TrialCountTermination types live in different algorithm namespaces,
                // hence the full names. When the termination rule is trial-count based, its count
                // is overridden with the stage's NumTrials, for example 40.
                if (staircaseAlgo.TerminationRule is Algorithm.AdaptiveDifficultyAlgorithm.SimpleStaircase.TrialCountTermination staircaseAlgorithmTerminationRule)
                    staircaseAlgorithmTerminationRule.SetTrialCountOverride(stageInfo.NumTrials);
            }
            
            if (taskConfig.difficultyAlgorithm is CoreNBackOnlineWeightedAlgorithm onlineWeightedAlgo)
            {
                onlineWeightedAlgo.StartingDifficulty = stageInfo.StartingDifficulty;
                if (onlineWeightedAlgo.TerminationRule is Algorithm.AdaptiveDifficultyAlgorithm.OnlineWeightedAlgorithm.TrialCountTermination onlineWeightedAlgorithmTerminationRule)
                    onlineWeightedAlgorithmTerminationRule.SetTrialCountOverride(stageInfo.NumTrials);
            }
            
            if (taskConfig.difficultyAlgorithm is CoreNBackRecencyWeightedAlgorithm recencyWeightedAlgo)
            {
                recencyWeightedAlgo.StartingDifficulty = stageInfo.StartingDifficulty;

                if (recencyWeightedAlgo.TerminationRule is Algorithm.AdaptiveDifficultyAlgorithm.RecencyWeightedAlgorithm.TrialCountTermination recencyWeightedAlgorithmTerminationRule)
                    recencyWeightedAlgorithmTerminationRule.SetTrialCountOverride(stageInfo.NumTrials);
            }
            
        }
        
        /// <summary>
        /// Results are written onto the stage info before PopulateScriptContextOutputs so that the
        /// script context is filled from this run's values.
        /// </summary>
        protected virtual void SaveOutputs(CoreNBackTaskOutput taskOutput)
        {
            var controlledStageInfo = baseStageInfo as CoreNBackTaskStageInfo;
            controlledStageInfo.ErrorCountOut = taskOutput.ErrorCount;
            controlledStageInfo.CurrentDifficultyOut = taskOutput.CurrentDifficulty;
            controlledStageInfo.HighestDifficultyOut = taskOutput.HighestDifficulty;
            
            // This runs before the script context is filled, so any algorithm output fields it
            // sets are already current.
            SaveAlgorithmOutputs();

            controlledStageInfo.PopulateScriptContextOutputs(scriptContext);

            // The state is stored under AlgorithmStateKey, the key CreateTaskConfig reads on the
            // next run unless ResetAlgorithmState is set.
            if (controlledStageInfo.SaveAlgorithmState)
                GeneralTaskBootstrapper.SaveAlgorithmState(controlledStageInfo.Algorithm, controlledStageInfo.AlgorithmStateKey);
        }

        /// <summary>
        /// Only the recency-weighted algorithm has an output here: its current accuracy is copied
        /// to AccuracyOut. Other algorithm types add nothing.
        /// </summary>
        protected virtual void SaveAlgorithmOutputs()
        {
            var controlledStageInfo = baseStageInfo as CoreNBackTaskStageInfo;
            
            if (controlledStageInfo.Algorithm is CoreNBackRecencyWeightedAlgorithm recencyWeightedAlgorithm)
                recencyWeightedAlgorithm.AccuracyOut = recencyWeightedAlgorithm.CurrentAccuracy;
        }

        protected override void DoBeginTask(GeneralBatteryStageInfo baseStageInfo)
        {
            // This is a direct cast, so a stage info of another type throws InvalidCastException
            // before anything starts.
            var controlledStageInfo = (CoreNBackTaskStageInfo)baseStageInfo;

            // The metadata is built first because CreateTaskConfig copies _loggingMeta into the
            // config. scriptContext here is the inherited field, not a parameter.
            _loggingMeta = new EFMatLoggingMeta
            {
                serializedBatteryStageInfo = baseStageInfo.Serialize(),
                serializedScriptingContext = scriptContext.Serialize()
            };

            // The skin is applied before BeginEFMatTask so that controllerViewElements already
            // holds the skin's elements.
            ApplySkin(controlledStageInfo);
            
            baseStageInfo.InitializeParameters(scriptContext);
            BeginEFMatTask(baseStageInfo, scriptContext);

            ShowQuitPanel();
        }

        protected override void FinishTask()
        {
            Debug.Log("FinishTask" +"\n");

            // Outputs are saved before base.FinishTask runs. The controller cast throws if the
            // controller is not an n-back controller, and the as cast gives null if its output is
            // not an n-back output.
            SaveOutputs(((CoreNBackTaskController)_controller).TaskOutput() as CoreNBackTaskOutput);
            base.FinishTask();
        }
        
        private void ApplySkin(CoreNBackTaskStageInfo stageInfo)
        {
            // Looks up a scene object named SkinProvider; if the object or its SkinProvider
            // component is missing, the serialized view elements stay in use. Otherwise the
            // stage's skin type is applied and the provider's view elements replace them, becoming
            // null if they are not n-back view elements.
            GameObject skinProviderObject = GameObject.Find("SkinProvider");
            SkinProvider skinObject = skinProviderObject != null ? skinProviderObject.GetComponent<SkinProvider>() : null;
            
            if (skinObject == null)
                return;

            skinObject.ApplySkin(stageInfo.SkinType);
            
            controllerViewElements = skinObject.GetControllerViewElements() as CoreNBackTaskControllerViewElements;
        }
        
    }
} 
