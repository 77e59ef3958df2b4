/*
 * The standalone numerical Stroop stage's controller. With no engine of its own, it runs the EFMat
 * Stroop tasks, configured from its stage as the EFMat Stroop panel configures them, and reports
 * once they are done; End reports only once.
 */
using System;
using BGC.Scripting;
using EFMat;
using EFMatComparison;
using EFMatStroop;
using Stimuli;

namespace NumericalStroop
{
    public class NumericalStroopController
    {
        private readonly NumericalStroopControllerConfig _config;
        private Action _controllerDone;

        public NumericalStroopController(NumericalStroopControllerConfig config)
        {
            _config = config;
        }

        public void Begin(Action controllerDone)
        {
            _controllerDone = controllerDone;
            NumericalStroopTaskStageInfo info = _config.baseStageInfo;
            new EFMatStroopController().Configure(new EFMatComparisonTaskControllerConfig
            {
                viewElements = _config.viewElements,
                taskConfg = new EFMatStroopTaskConfig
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
                    stimType = info.StimType,
                    TimingConfig = new EFMatStroopTimingConfig
                    {
                        highlightTime = (float)info.HighlightTime,
                        feedbackTime = (float)info.FeedbackTime,
                        responseTime = (float)info.ResponseTime
                    },
                    numberOfTrialsPerCondition = info.NumberOfTrialsPerCondition,
                    numberOfStimulusSizes = info.NumberOfStimulusSizes,
                    min = info.Min,
                    max = info.Max,
                    minDiff = info.MinDiff,
                    usingRemedial = info.UsingRemedial,
                    practiceErrorsForRemedial = info.PracticeErrorsForRemedial,
                    useSubmit = info.UseSubmitButton
                }
            }).Begin(_ => End());
        }

        public void End()
        {
            _controllerDone?.Invoke();
            _controllerDone = null;
        }
    }

    public class NumericalStroopControllerConfig
    {
        public NumericalStroopControllerViewElements viewElements;
        public NumericalStroopTaskStageInfo baseStageInfo;
        public GlobalRuntimeContext scriptContext;
        public bool studyMode;
    }

    public class NumericalStroopControllerViewElements : EFMatComparisonTaskControllerViewElements
    {
    }
}
