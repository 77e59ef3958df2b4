/*
 * The standalone numerical Stroop stage's controller. With no engine of its own, it runs the EFMat
 * Stroop tasks, configured from its stage as the EFMat Stroop panel configures them.
 */
using BGC.Scripting;
using EFMat;
using EFMatComparison;
using EFMatStroop;
using Stimuli;

namespace NumericalStroop
{
    /// <summary>
    /// Supplies an EFMat Stroop controller through the CreateController override. Everything it
    /// needs comes from the config passed to the constructor.
    /// </summary>
    public class NumericalStroopController : EFMatStandaloneController
    {
        private readonly NumericalStroopControllerConfig _config;

        public NumericalStroopController(NumericalStroopControllerConfig config)
        {
            _config = config;
        }

        /// <summary>
        /// Each call returns a new EFMatStroopController configured from the stage info. A second
        /// call therefore gives a fresh controller rather than the earlier one.
        /// </summary>
        protected override EFMatGeneralTaskController CreateController()
        {
            NumericalStroopTaskStageInfo info = _config.baseStageInfo;
            // The Stroop task config travels inside an EFMatComparisonTaskControllerConfig. The
            // view elements fit there because NumericalStroopControllerViewElements derives from
            // EFMatComparisonTaskControllerViewElements. The stage's highlight, feedback and
            // response times are cast to float for the timing config. The stage's
            // IncludeFeedbackTimeInReactionTime flag is passed to LoggingMeta along with the stage
            // and script context.
            return new EFMatStroopController().Configure(new EFMatComparisonTaskControllerConfig
            {
                viewElements = _config.viewElements,
                taskConfg = new EFMatStroopTaskConfig
                {
                    taskOnlyType = info.TaskOnlyType,
                    enableTutorial = info.EnableTutorial,
                    enablePractice = info.EnablePractice,
                    enableRemedial = info.EnableRemedial,
                    LoggingMeta = LoggingMeta(info, _config.scriptContext, info.IncludeFeedbackTimeInReactionTime),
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
            });
        }
    }

    /// <summary>
    /// A plain holder filled by whoever creates the controller. baseStageInfo must not be null,
    /// because CreateController reads its members without a check.
    /// </summary>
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
