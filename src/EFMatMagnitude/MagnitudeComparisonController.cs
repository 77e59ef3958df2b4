/*
 * The standalone magnitude comparison stage's controller. With no engine of its own, it runs the
 * EFMat magnitude tasks, configured from its stage as the EFMat magnitude panel configures them.
 */
using BGC.Scripting;
using EFMat;
using EFMatComparison;
using Stimuli;

namespace EFMatMagnitude
{
    /// <summary>
    /// Builds the magnitude controller for the standalone comparison stage from the config given to
    /// its constructor.
    /// </summary>
    public class MagnitudeComparisonController : EFMatStandaloneController
    {
        /// <summary>
        /// Set once in the constructor; CreateController reads it each time it builds a controller.
        /// </summary>
        private readonly MagnitudeComparisonControllerConfig _config;

        public MagnitudeComparisonController(MagnitudeComparisonControllerConfig config)
        {
            _config = config;
        }

        protected override EFMatGeneralTaskController CreateController()
        {
            MagnitudeComparisonTaskStageInfo info = _config.baseStageInfo;
            // stimType is always Numbers; NumberType picks the JSON number set and whether the
            // pairs count as fractions or whole numbers. LoggingMeta is built from the stage info,
            // the script context and the reaction-time flag.
            return new EFMatMagnitudeController().Configure(new EFMatComparisonTaskControllerConfig
            {
                viewElements = _config.viewElements,
                taskConfg = new EFMatComparisonTaskConfig
                {
                    taskOnlyType = info.TaskOnlyType,
                    enableTutorial = info.EnableTutorial,
                    enablePractice = info.EnablePractice,
                    enableRemedial = info.EnableRemedial,
                    LoggingMeta = LoggingMeta(info, _config.scriptContext, info.IncludeFeedbackTimeInReactionTime),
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
            });
        }
    }

    public class MagnitudeComparisonControllerConfig
    {
        public MagnitudeComparisonControllerViewElements viewElements;
        public MagnitudeComparisonTaskStageInfo baseStageInfo;
        /// <summary>
        /// Passed to LoggingMeta when the controller is created.
        /// </summary>
        public GlobalRuntimeContext scriptContext;
        public bool studyMode;
    }

    /// <summary>
    /// Adds nothing, so this stage uses the comparison task's view elements as they stand.
    /// </summary>
    public class MagnitudeComparisonControllerViewElements : EFMatComparisonTaskControllerViewElements
    {
    }
}
