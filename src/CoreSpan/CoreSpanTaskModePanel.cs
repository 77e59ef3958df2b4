/*
 * Starts the span task from a battery stage. DoBeginTask builds logging metadata, applies a skin
 * and calls BeginEFMatTask, while CreateController wraps the view elements and a task config in a
 * span controller. The config is copied from the stage info when it is a span stage; otherwise
 * fixed defaults are used.
 */
using BGC.Tasks;
using EFMat;
using Skin;
using Stimuli;
using UnityEngine;
using UI;

namespace CoreSpan
{
    public class CoreSpanTaskModePanel : EFMatTaskModePanel
    {
        /// <summary>
        /// Replaced by the skin provider's view elements when ApplySkin finds a provider.
        /// </summary>
        [SerializeField] protected CoreSpanTaskControllerViewElements controllerViewElements;


        protected override EFMatGeneralTaskController CreateController()
        {
            // The as cast returns null if Configure yields something other than a span controller.
            return new CoreSpanTaskController().Configure(new CoreSpanTaskControllerConfig
            {
                viewElements = controllerViewElements,
                taskConfig = CreateTaskConfig()
            }) as CoreSpanTaskController;
        }

        private CoreSpanTaskConfig CreateTaskConfig()
        {

            // The pattern match binds the stage info only when it is a span stage, so a null or
            // other stage info falls through to the defaults.
            if (baseStageInfo is CoreSpanTaskStageInfo corespanstageinfo)
            {
                // Every value comes from the stage except timedoutFeedbackTime, which is fixed at
                // 0.5 here.
                var taskConfig = new CoreSpanTaskConfig
                {
                    taskOnlyType = corespanstageinfo.TaskOnlyType,
                    tutorialMode = corespanstageinfo.TutorialMode,
                    enablePractice = corespanstageinfo.EnablePractice,
                    enableRemedial = corespanstageinfo.EnableRemedial,
                    LoggingMeta = _loggingMeta,
                    stimulusSetKey = corespanstageinfo.StimulsSetKey,
                    TimingConfig = new CoreSpanTimingConfig
                    {
                        feedbackTime = corespanstageinfo.FeedbackTime,
                        feedbackLingerDuration = corespanstageinfo.FeedbackLingerDuration,
                        trialTimeoutTime = corespanstageinfo.ResponseTimeoutTime,
                        encodeTime = corespanstageinfo.EncodeTime,
                        isiTime = corespanstageinfo.ISITime,
                        timedoutFeedbackTime = 0.5f
                    },
                    difficultyAlgorithm = corespanstageinfo.Algorithm,
                    sequencesType = corespanstageinfo.Sequence,
                    usingRemedial = corespanstageinfo.UsingRemedial,
                    practiceErrorsForRemedial = corespanstageinfo.PracticeErrorsForRemedial,
                    backSpaceLimit = corespanstageinfo.BackSpaceLimit,
                    customPracticeTrials = corespanstageinfo.CustomPracticeTrials,
                    customRemedialTrials = corespanstageinfo.CustomRemedialTrials,
                    customTutorialTrials = corespanstageinfo.CustomTutorialTrials
                };

                return taskConfig;
            }
            else
            {
                return CreateDefaultTaskConfig();
            }
        }

        private CoreSpanTaskConfig CreateDefaultTaskConfig()
        {
            // The defaults start in tutorial mode with practice and remedial enabled. They use a
            // standard algorithm that starts at difficulty 2, is capped at 15 and runs two trials
            // per level. customTutorialTrials is not set, so it keeps the config type's default.
            var defaultConfig = new CoreSpanTaskConfig()
            {
                taskOnlyType = CoreSpanTaskConfig.TaskOnlyType.None,
                tutorialMode = true,
                enablePractice = true,
                enableRemedial = true,
                LoggingMeta = _loggingMeta,
                stimulusSetKey = "example",
                TimingConfig = new CoreSpanTimingConfig
                {
                    feedbackTime = 2,
                    feedbackLingerDuration = 1,
                    trialTimeoutTime = 15,
                    encodeTime = 2,
                    isiTime = 1,
                    timedoutFeedbackTime = 1
                },
                difficultyAlgorithm = new CoreSpanStandardAlgorithm
                {
                    StartingDifficulty = 2,
                    MaximumDifficulty = 15,
                    TrialsPerLevel = 2,
                    MinimumCorrectToAdvance = 1,
                    AlwaysAdvancedToDifficulty = 4,
                    ShortCircuiting = false
                },
                sequencesType = new NoPredeterminedSequences(),
                usingRemedial = true,
                practiceErrorsForRemedial = 1,
                backSpaceLimit = 1,
                customPracticeTrials = "",
                customRemedialTrials = ""
            };

            return defaultConfig;
        }

        protected override void DoBeginTask(GeneralBatteryStageInfo baseStageInfo)
        {
            // This is a direct cast, so a stage info that is not a span stage throws
            // InvalidCastException here.
            var controlledStageInfo = (CoreSpanTaskStageInfo)baseStageInfo;
            
            // The metadata is built before BeginEFMatTask because CreateTaskConfig copies
            // _loggingMeta into the config. scriptContext is the inherited field.
            _loggingMeta = new EFMatLoggingMeta
            {
                serializedBatteryStageInfo = baseStageInfo.Serialize(),
                serializedScriptingContext = scriptContext.Serialize()
            };

            // The skin is applied before BeginEFMatTask so that controllerViewElements already
            // holds the skin's elements.
            ApplySkin(controlledStageInfo);
            
            BeginEFMatTask(baseStageInfo, scriptContext);

            ShowQuitPanel();
        }

        private void ApplySkin(CoreSpanTaskStageInfo stageInfo)
        {
            // Finds the scene object named SkinProvider; without it or its component, the
            // serialized view elements stay in use. Otherwise the stage skin is applied and the
            // provider's view elements replace them, becoming null if they are not span view
            // elements.
            GameObject skinProviderObject = GameObject.Find("SkinProvider");
            SkinProvider skinObject = skinProviderObject != null ? skinProviderObject.GetComponent<SkinProvider>() : null;

            if (skinObject == null)
                return;

            skinObject.ApplySkin(stageInfo.SkinType);

            controllerViewElements = skinObject.GetControllerViewElements() as CoreSpanTaskControllerViewElements;
        }
        
    }
}
