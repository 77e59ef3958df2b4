using EFMat;
using TaskPattern;

namespace EFMatComparison
{
    /// <summary>
    /// The settings of a comparison stage: which tasks run, the stimuli, the timing, whether a
    /// choice waits for the confirm button, and the practice errors that call for the remedial
    /// round. A generic comparison stage sets none of them and runs on these defaults.
    /// </summary>
    public class EFMatComparisonTaskConfig : ITaskConfig, IEFMatHasLoggingMeta, ITaskTimingConfigSource
    {
        /// <summary>
        /// Which tasks run alone: None runs the tutorial, practice and remedial the flags enable,
        /// then the assessment.
        /// </summary>
        public enum TaskOnlyType
        {
            None,
            Practice,
            PracticeAndRemedial,
            Assessment
        }

        public TaskOnlyType taskOnlyType;
        public bool enableTutorial = true;
        public bool enablePractice = true;
        public bool enableRemedial = true;
        public EFMatLoggingMeta LoggingMeta { get; set; }
        public ITaskTimingConfig TimingConfig { get; set; } = new EFMatComparisonTimingConfig();
        public EFMatComparisonDatasetItem.StimType stimType;
        public EFMatComparisonDatasetItem.NumberSetLabel numberSetLabel;
        public bool useSubmit = true;
        /// <summary>
        /// With enableRemedial, whether a failed practice leads to the remedial round.
        /// </summary>
        public bool usingRemedial = true;
        public int practiceErrorsForRemedial = 1;
    }

    /// <summary>
    /// Seconds: how long the chosen item is highlighted, the practice mark shown and a response
    /// waited for.
    /// </summary>
    public class EFMatComparisonTimingConfig : GeneralTaskTimingConfig
    {
        public float highlightTime = 0.5f;
        public float feedbackTime = 1.5f;
        public float responseTime = 15f;
    }
}
