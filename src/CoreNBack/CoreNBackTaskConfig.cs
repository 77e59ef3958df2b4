using System.Collections.Generic;
using System.Linq;
using Algorithm.AdaptiveDifficultyAlgorithm;
using CoreSessionTimer;
using EFMat;
using LightJson;
using TaskPattern;

namespace CoreNBack
{
    /// <summary>
    /// The settings of an n-back stage: which tasks run, the stream (its length, the targets and
    /// lures expected in it, the pictures of the stimulus set it draws on), the difficulty
    /// algorithm and the saved state it resumes from, the fixed streams of the tutorial, practice
    /// and remedial round (the pictures' numbers), the feedback shown and the timing.
    /// </summary>
    public class CoreNBackTaskConfig : ITaskConfig, ITaskTimingConfigSource
    {
        /// <summary>
        /// Which tasks run alone: None runs those the flags enable, then the assessment.
        /// </summary>
        public enum TaskOnlyType
        {
            None,
            Practice,
            PracticeAndRemedial,
            Assessment
        }

        public EFMatLoggingMeta LoggingMeta { get; set; }
        public ITaskTimingConfig TimingConfig { get; set; }
        public TaskOnlyType taskOnlyType;
        public bool tutorialMode;
        public bool enablePractice;
        public bool enableRemedial;
        public string stimulusSetKey;
        public CoreNBackDatasetItem.StimType stimType;
        public int numTrials;
        public int numTargets;
        public int numLures;
        public int numItemsInStimSet;
        public IAdaptiveDifficultyAlgorithm difficultyAlgorithm;
        public JsonValue serializedAlgorithmState;
        public List<int> fixedPracticeTrials;
        public List<int> fixedRemedialTrials;
        public List<int> fixedTutorialTrials;
        public bool enableAudio;
        public CoreNBackDifficultyChange DifficultyChange;
        public double StimSizeScale = 1;
        public bool ShowAssessmentFeedback;
        public bool showFeedbackSquare;
        public ISessionTimedTaskProperties SessionTimedTaskProperties;
        public bool ShowSessionDebugInfo;
        public bool disableBackgroundImage;
    }

    /// <summary>
    /// Seconds: a picture waits trialTimeoutTime for its answer; its feedback shows for
    /// feedbackLingerDuration, followed by a blank of itiAfterFeedback.
    /// </summary>
    public class CoreNBackTimingConfig : GeneralTaskTimingConfig
    {
        public float feedbackLingerDuration;
        public float itiAfterFeedback;
    }

    /// <summary>
    /// One picture of a stream: its number in the stimulus set, the N it was shown at and how it
    /// stands to the pictures before it (LessThanN while fewer than N were shown).
    /// </summary>
    public class CoreNBackDatasetItem : ITaskViewConfig
    {
        public enum StimType
        {
            Veggies,
            Animals,
            Vehicles,
            Circles
        }

        public nBackStimulus stimulus;
        public int number;
        public int nLevel;
        public StimulusType type;
    }

    /// <summary>
    /// The assessment's errors (misses and false alarms), the N it ended at and the highest N it
    /// reached.
    /// </summary>
    public class CoreNBackTaskOutput : ITaskOutput
    {
        public int ErrorCount;
        public int CurrentDifficulty;
        public int HighestDifficulty;
    }

    /// <summary>
    /// When a change of N is an event: a change to one of TargetDifficulties (comma-separated), or
    /// any change with TriggerOnAnyChange. The event is logged with the trial; with EndTask it
    /// ends the task. Initialize takes the N changes are counted from (0: the task's first).
    /// </summary>
    public class CoreNBackDifficultyChange
    {
        public enum Behavior
        {
            Continue,
            EndTask
        }

        public string TargetDifficulties;
        public bool TriggerOnAnyChange;
        public Behavior DifficultyChangedBehavior;

        private List<int> _targets = new List<int>();
        private int _difficulty;

        public CoreNBackDifficultyChange Initialize(int difficulty = 0)
        {
            _targets = (TargetDifficulties ?? "").Split(',').Select(s => s.Trim()).Where(s => s != "").Select(int.Parse).ToList();
            _difficulty = difficulty;
            return this;
        }

        /// <summary>
        /// Whether moving on at difficulty is an event.
        /// </summary>
        public bool Changed(int difficulty)
        {
            bool changed = _difficulty > 0 && difficulty != _difficulty && (TriggerOnAnyChange || _targets.Contains(difficulty));
            _difficulty = difficulty;
            return changed;
        }
    }
}
