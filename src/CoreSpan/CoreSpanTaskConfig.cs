using Algorithm.AdaptiveDifficultyAlgorithm;
using BGC.SequenceType;
using EFMat;
using TaskPattern;

namespace CoreSpan
{
    /// <summary>
    /// The settings of a span stage: which tasks run, the sequences of the tutorial, practice and
    /// remedial round (comma-separated), the difficulty algorithm and sequence type of the
    /// assessment, the backspaces an answer may use in a row and the timing. Each task runs on its
    /// own copy, whose dataset is that task's.
    /// </summary>
    public class CoreSpanTaskConfig : ITaskConfig, ITaskTimingConfigSource
    {
        /// <summary>
        /// Which tasks run alone: None runs those the flags enable, then the assessment.
        /// </summary>
        public enum TaskOnlyType
        {
            None,
            Practice,
            PracticeRemedial,
            Measurement
        }

        public TaskOnlyType taskOnlyType;
        public bool tutorialMode;
        public bool enablePractice;
        public bool enableRemedial;
        public EFMatLoggingMeta LoggingMeta { get; set; }
        public string stimulusSetKey;
        public ITaskTimingConfig TimingConfig { get; set; }
        public IAdaptiveDifficultyAlgorithm difficultyAlgorithm;
        public ISequencesType sequencesType;
        public bool usingRemedial;
        public int practiceErrorsForRemedial;
        public int backSpaceLimit;
        public string customPracticeTrials;
        public string customRemedialTrials;
        public string customTutorialTrials;
        public CoreSpanDataset dataset;
    }

    /// <summary>
    /// Seconds: each item of a sequence shows for encodeTime, followed by a blank of isiTime; the
    /// answer times out after trialTimeoutTime. A practice answer's feedback text shows for
    /// feedbackTime, its mark for feedbackLingerDuration (timedoutFeedbackTime after a timeout).
    /// </summary>
    public class CoreSpanTimingConfig : GeneralTaskTimingConfig
    {
        public float feedbackTime;
        public float feedbackLingerDuration;
        public float encodeTime;
        public float isiTime;
        public float timedoutFeedbackTime;
    }
}
