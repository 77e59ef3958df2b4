/*
 * Starts the knowledge-builder task from a battery stage. BeginTask stores the stage info and
 * script context, swaps in skinned view elements, builds logging metadata, loads the stage's task
 * data into a data handler, then creates and begins the controller with that handler. The task
 * config copies each setting from the stage info, or falls back to fixed defaults when the stored
 * stage info is not a knowledge-builder stage. CreateTaskConfig reads baseStageInfo and
 * _loggingMeta, so both must be set before a controller is created.
 */
using BGC.Scripting;
using BGC.Tasks;
using BGC.UI.Tasks;
using EFMat;
using LightJson;
using Skin;
using Stimuli;
using UI;
using UnityEngine;
using Utilities.LogString;

namespace CoreKnowledgeBuilder
{
    /// <summary>
    /// Handles Battery instantiations for CKB
    /// </summary>
    public class CoreKnowledgeBuilderTaskModePanel : EFMatTaskModePanel
    {
        /// <summary>
        /// Inspector-assigned view elements. When ApplySkin finds a skin provider it overwrites
        /// them, so the controller gets the skin's elements instead.
        /// </summary>
        [SerializeField] protected CoreKnowledgeBuilderTaskControllerViewElements controllerViewElements;


        /// <summary>
        /// Function to create the CKB task controller with the model properly setup. Uses JSON on battery.
        /// </summary>
        protected override EFMatGeneralTaskController CreateController()
        {
            // The result of Configure is cast with as, so this returns null if Configure yields
            // something other than a knowledge-builder controller. This overload passes no data
            // accessor.
            return new CoreKnowledgeBuilderTaskController().Configure(new CoreKnowledgeBuilderTaskControllerConfig
            {
                viewElements = controllerViewElements,
                taskConfig = CreateTaskConfig()
            }) as CoreKnowledgeBuilderTaskController;
        }

        private CoreKnowledgeBuilderTaskConfig CreateTaskConfig()
        {
            // A failed as cast, including one on a null baseStageInfo, gives null and sends the
            // call to the defaults instead of throwing.
            var controlledStageInfo = baseStageInfo as CoreKnowledgeBuilderTaskStageInfo;

            if (controlledStageInfo != null)
            {
                var taskConfig = new CoreKnowledgeBuilderTaskConfig
                {
                    taskOnlyType = controlledStageInfo.TaskOnlyType,
                    LoggingMeta = _loggingMeta,

                    numRounds = controlledStageInfo.NumRounds,
                    trialsPerRound = controlledStageInfo.TrialsPerRound,
                    customPracticeTrials = controlledStageInfo.CustomPracticeTrials,
                    customRemedialTrials = controlledStageInfo.CustomRemedialTrials,
                    practiceErrorsForRemedial = controlledStageInfo.PracticeErrorsForRemedial,
                    passPercentage = controlledStageInfo.PassPercentage,
                    failPercentage = controlledStageInfo.FailPercentage,
                    stimulusSetKey = controlledStageInfo.StimulsSetKey,
                    TimingConfig = new CoreKnowledgeBuilderTimingConfig
                    {
                        trialTimeoutTime = controlledStageInfo.ResponseTimeoutTime,
                        timedoutFeedbackTime = controlledStageInfo.FeedbackTime,
                        timerDuration = controlledStageInfo.TimerDuration
                    },
                    randomizeAnswerOrder = controlledStageInfo.RandomizeAnswerOrder
                };

                return taskConfig;
            }
            else
            {
                return CreateDefaultTaskConfig();
            }
        }

        private CoreKnowledgeBuilderTaskConfig CreateDefaultTaskConfig()
        {
            // These fixed values stand in for stage settings. timerDuration is left unset, so it
            // keeps the timing config's own default.
            return new CoreKnowledgeBuilderTaskConfig
            {
                taskOnlyType = CoreKnowledgeBuilderTaskConfig.TaskOnlyType.None,
                LoggingMeta = _loggingMeta,

                numRounds = 15,
                trialsPerRound = 10,
                customPracticeTrials = "1, 2, 3",
                customRemedialTrials = "1, 2, 3",
                practiceErrorsForRemedial = 2,
                passPercentage = 0.7,
                failPercentage = 0.5f,
                stimulusSetKey = "example",
                TimingConfig = new CoreKnowledgeBuilderTimingConfig
                {
                    trialTimeoutTime = 15,
                    timedoutFeedbackTime = 5
                },
                randomizeAnswerOrder = false
            };
        }

        protected virtual EFMatGeneralTaskController CreateController(ICoreKnowledgeBuilderDataAccessor extraDataAccessor)
        {
            return new CoreKnowledgeBuilderTaskController().Configure(new CoreKnowledgeBuilderTaskControllerConfig
            {
                viewElements = controllerViewElements,
                taskConfig = CreateTaskConfig(),
                dataAccessor = extraDataAccessor
            }) as CoreKnowledgeBuilderTaskController;
        }

        public void BeginTask(CoreKnowledgeBuilderTaskStageInfo baseStageInfo, GlobalRuntimeContext scriptContext)
        {
            // The value is stored on the field because CreateTaskConfig reads the field, not this
            // parameter, which shadows it.
            this.baseStageInfo = baseStageInfo;
            this.scriptContext = scriptContext;

            // This runs before CreateController so that a skin's view elements replace the
            // serialized ones in the controller config.
            ApplySkin(baseStageInfo);

            // The metadata is built before the controller because CreateTaskConfig copies
            // _loggingMeta into the task config; a later assignment would leave the config holding
            // the previous value.
            _loggingMeta = new EFMatLoggingMeta()
            {
                
                serializedBatteryStageInfo = baseStageInfo.Serialize(),
                serializedScriptingContext = scriptContext.Serialize()
            };

            var ckbData = new CoreKnowledgeBuilderDataHandler();
            // The processed task data is handed over, and Completed is called, before the handler
            // goes to the controller as its data accessor.
            ckbData.HandleData(baseStageInfo.TaskDataJson.ProcessedData);
            ckbData.Completed();
            
            _controller = CreateController(ckbData);
            // ControllerDone is passed as the completion callback, and the quit panel is shown
            // only after the task has begun.
            _controller.Begin(ControllerDone);

            ShowQuitPanel();
        }
        
        private void ApplySkin(CoreKnowledgeBuilderTaskStageInfo stageInfo)
        {
            GameObject skinProviderObject = GameObject.Find("SkinProvider");
            SkinProvider skinObject = skinProviderObject != null ? skinProviderObject.GetComponent<SkinProvider>() : null;
            
            if (skinObject == null)
                return;

            skinObject.ApplySkin(stageInfo.SkinType);
            
            controllerViewElements = skinObject.GetControllerViewElements() as CoreKnowledgeBuilderTaskControllerViewElements;
        }
        
    }
}
