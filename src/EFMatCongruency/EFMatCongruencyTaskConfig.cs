using EFMat;
using TaskPattern;

namespace EFMatCongruency
{
    /// <summary>
    /// The settings of a congruency stage: a target, a non-target and a mixed block, each with
    /// the tutorial, practice, remedial and assessment its flags enable (the mixed assessment
    /// always runs), the trials of each, the timing and the stimuli's jitter and size. The flanker
    /// config adds its sequence. A generic congruency stage sets none of them and runs on these
    /// defaults.
    /// </summary>
    public class EFMatCongruencyTaskConfig : ITaskConfig, IEFMatHasLoggingMeta, ITaskTimingConfigSource
    {
        /// <summary>
        /// Which tasks run alone: None runs the blocks the flags enable.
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
        public ITaskTimingConfig TimingConfig { get; set; } = new EFMatCongruencyTimingConfig();
        public EFMatCongruencyDatasetItem.StimType stimType;

        public bool enableNewTutorial;
        public bool enableTutorial = true;
        public bool enablePractice = true;
        public bool enableRemedial = true;
        public bool enableTargetTutorial = true;
        public bool enableTargetPractice = true;
        public bool enableTargetRemedial = true;
        public bool enableTargetAssessment = true;
        public bool enableNonTargetTutorial = true;
        public bool enableNonTargetPractice = true;
        public bool enableNonTargetRemedial = true;
        public bool enableNonTargetAssessment = true;
        public bool enableMixedTutorial = true;
        public bool enableMixedPractice = true;
        public bool enableMixedRemedial = true;

        public float cueTime = 0.5f;
        public int practiceRoundsPerStim = 1;
        public int assessmentRoundsPerStim = 16;
        /// <summary>
        /// A practice with this many errors calls for the remedial round.
        /// </summary>
        public int practiceErrorsForRemedial = 4;
        public int numPracticeMinCorrect = 2;
        public int numMixedPracticeMinCorrect = 3;
        public int numPracticeRoundsEachSide = 2;
        public int numTrainingRoundsEachSide = 6;
        public int numMixedPracticeLeftTargetRounds = 1;
        public int numMixedPracticeRightTargetRounds = 1;
        public int numMixedPracticeLeftNonTargetRounds = 1;
        public int numMixedPracticeRightNonTargetRounds = 1;
        public int numMixedLeftTargetRounds = 12;
        public int numMixedRightTargetRounds = 12;
        public int numMixedLeftNonTargetRounds = 12;
        public int numMixedRightNonTargetRounds = 12;

        /// <summary>
        /// With jitter, each stimulus is moved by up to jitterAmount on each axis, within the
        /// bounds.
        /// </summary>
        public bool usingJitter = true;
        public double jitterAmount;
        public double jitterVerticalBound;
        public double jitterHorizontalBound;
        public double stimSize = 1;
        public double stimSeparation;
        public bool skipEndScreen = true;

        public float panelScale = 0.8f;
        public float offsetAX = 0.5f;
        public float offsetAY = 0.5f;
        public float offsetBX = -0.5f;
        public float offsetBY = 0.5f;
    }

    /// <summary>
    /// Seconds: how long a response is waited for, the stimulus shown (0: until the response),
    /// the practice mark shown, and the pause after each trial.
    /// </summary>
    public class EFMatCongruencyTimingConfig : GeneralTaskTimingConfig
    {
        public float responseTime = 15f;
        public float stimDisplayTime = 1f;
        public float feedbackTime = 1.5f;
        public float itiTime;
    }
}
