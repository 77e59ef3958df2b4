using EFMat;
using TaskPattern;

namespace CoreKnowledgeBuilder
{
    /// <summary>
    /// The settings of a Knowledge Builder stage: which tasks run, the rounds of the assessment
    /// and the accuracy that passes or fails one, the practice and remedial questions (their
    /// numbers in the set, from 1), the practice errors that call for the remedial round, the set
    /// and the timing.
    /// </summary>
    public class CoreKnowledgeBuilderTaskConfig : ITaskConfig, IEFMatHasLoggingMeta
    {
        /// <summary>
        /// Which tasks run alone: None runs the practice, the remedial round after a failed one,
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
        public EFMatLoggingMeta LoggingMeta { get; set; }
        public int numRounds;
        public int trialsPerRound;
        public string customPracticeTrials;
        public string customRemedialTrials;
        public int practiceErrorsForRemedial;
        public double passPercentage;
        public double failPercentage;
        public string stimulusSetKey;
        public CoreKnowledgeBuilderTimingConfig TimingConfig { get; set; }
        public bool randomizeAnswerOrder;
    }

    /// <summary>
    /// Seconds: the response window, the feedback after each answer (or time-out), and the time
    /// the assessment may take (0 for no limit).
    /// </summary>
    public class CoreKnowledgeBuilderTimingConfig
    {
        public double trialTimeoutTime;
        public double timedoutFeedbackTime;
        public double timerDuration;
    }
}
