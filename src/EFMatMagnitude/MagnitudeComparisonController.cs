/*
 * The standalone magnitude comparison stage's controller. With no engine of its own, it runs the
 * EFMat magnitude tasks, configured from its stage as the EFMat magnitude panel configures them,
 * and reports once they are done; End reports only once.
 */
using System;
using BGC.Scripting;
using EFMat;
using EFMatComparison;
using Stimuli;

namespace EFMatMagnitude
{
    public class MagnitudeComparisonController
    {
        private readonly MagnitudeComparisonControllerConfig _config;
        private Action _controllerDone;

        public MagnitudeComparisonController(MagnitudeComparisonControllerConfig config)
        {
            _config = config;
        }

        public void Begin(Action controllerDone)
        {
            _controllerDone = controllerDone;
            MagnitudeComparisonTaskStageInfo info = _config.baseStageInfo;
            new EFMatMagnitudeController().Configure(new EFMatComparisonTaskControllerConfig
            {
                viewElements = _config.viewElements,
                taskConfg = new EFMatComparisonTaskConfig
                {
                    taskOnlyType = info.TaskOnlyType,
                    enableTutorial = info.EnableTutorial,
                    enablePractice = info.EnablePractice,
                    enableRemedial = info.EnableRemedial,
                    LoggingMeta = new EFMatLoggingMeta
                    {
                        serializedBatteryStageInfo = info.Serialize(),
                        serializedScriptingContext = _config.scriptContext.Serialize(),
                        includeFeedbackTimeInReactionTime = info.IncludeFeedbackTimeInReactionTime
                    },
                    stimType = EFMatComparisonDatasetItem.StimType.Numbers,
                    numberSetLabel = info.NumberType,
                    TimingConfig = new EFMatMagnitudeTimingConfig
                    {
                        highlightTime = (float)info.HighlightTime,
                        feedbackTime = (float)info.FeedbackTime,
                        responseTime = (float)info.ResponseTime
                    },
                    useSubmit = info.UseSubmitButton,
                    usingRemedial = info.UsingRemedial,
                    practiceErrorsForRemedial = info.PracticeErrorsForRemedial
                }
            }).Begin(_ => End());
        }

        public void End()
        {
            _controllerDone?.Invoke();
            _controllerDone = null;
        }
    }

    public class MagnitudeComparisonControllerConfig
    {
        public MagnitudeComparisonControllerViewElements viewElements;
        public MagnitudeComparisonTaskStageInfo baseStageInfo;
        public GlobalRuntimeContext scriptContext;
        public bool studyMode;
    }

    public class MagnitudeComparisonControllerViewElements : EFMatComparisonTaskControllerViewElements
    {
    }
}
