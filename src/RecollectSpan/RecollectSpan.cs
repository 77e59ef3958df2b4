/*
 * The span task of the Recollect game: Core Span's tasks, on settings that add the saved
 * algorithm state it resumes from, its starting difficulty, and the distractor, complex-span,
 * response-limit and session settings the game carries. Its output: the assessment's errors (wrong
 * or unanswered), the difficulty it ended at and the highest it reached.
 */
using Algorithm.AdaptiveDifficultyAlgorithm;
using CoreSessionTimer;
using CoreSpan;
using LightJson;
using TaskPattern;

namespace RecollectSpan
{
    public class RecollectSpanTaskConfig : CoreSpanTaskConfig
    {
        public JsonValue serializedAlgorithmState;
        public int startingDifficulty;
        public bool useDistractors;
        public int minDistractors;
        public int maxDistractorsBase;
        public double maxDistractorsRatio;
        public bool useComplex;
        public bool useComplexTapping;
        public ISessionTimedTaskProperties SessionTimedTaskProperties;
        public bool ShowSessionDebugInfo;
    }

    public class RecollectSpanTimingConfig : CoreSpanTimingConfig
    {
        public float baseResponseTimeLimit;
        public float additionalTimeForEachItem;
        public bool useComplexTimeLimit;
        public float complexTimeLimit;
    }

    public class RecollectSpanTaskControllerConfig : CoreSpanTaskControllerConfig
    {
        public bool useProgressionFeedbackScreen;
    }

    public class RecollectSpanTaskControllerViewElements : CoreSpanTaskControllerViewElements
    {
    }

    public class RecollectSpanTaskOutput : ITaskOutput
    {
        public int ErrorCount;
        public int CurrentDifficulty;
        public int HighestDifficulty;
    }

    public class RecollectSpanTaskController : CoreSpanTaskController
    {
        /// <summary>
        /// The algorithm resumes from the difficulty of its saved state, when there is one.
        /// </summary>
        protected override void InitializeAlgorithm(CoreSpanTaskConfig taskConfig)
        {
            base.InitializeAlgorithm(taskConfig);
            JsonValue state = (taskConfig as RecollectSpanTaskConfig).serializedAlgorithmState;
            if (!state.IsNull && taskConfig.difficultyAlgorithm is ISerializableAdaptiveDifficultyAlgorithm algorithm)
            {
                algorithm.DeserializeState(state, true);
            }
        }

        /// <summary>
        /// Null when no assessment trial has run.
        /// </summary>
        public ITaskOutput TaskOutput()
        {
            if (Assessment?.TrialResult == null)
            {
                return null;
            }
            CoreSpanAccumulatorOutput totals = Assessment.TaskAccumulator.Output() as CoreSpanAccumulatorOutput;
            CoreSpanTaskConfig config = Assessment.Config as CoreSpanTaskConfig;
            return new RecollectSpanTaskOutput
            {
                ErrorCount = totals.totalIncorrect + totals.totalNoResponse,
                CurrentDifficulty = config.difficultyAlgorithm.Difficulty,
                HighestDifficulty = config.dataset.HighestDifficulty
            };
        }
    }
}
