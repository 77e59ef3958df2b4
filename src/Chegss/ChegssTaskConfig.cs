/*
 * Holds the settings ChegssTask reads: the dataset whose evaluator scores answers, the difficulty
 * algorithm and its on/off flag, and the fixed noise volume used otherwise. It also holds the
 * trial cap and the response-view options, which are passed through unchanged.
 */
using Algorithm.AdaptiveDifficultyAlgorithm;
using Algorithm.ItemSelector;
using Algorithm.StreakAlgorithm;
using NewMuri;
using NewMuri.Core;
using GeneralTaskResponseKeyboardInputConfig = NewMuri.Core.GeneralTaskResponseKeyboardInputConfig;
using NewMuri.Timing;
using SimpleStimulusResponse.PART.StageInfoOptions.StimOptions;
using SimpleStimulusResponse.PART.StageInfoOptions.ResponseOptions;
using Stimuli;
using TaskPattern;
using UnityEngine;
using UnityEngine.Assertions;


namespace Chegss
{
    public class ChegssTaskConfig : CoreTaskConfig, TaskPattern.ITaskConfig, TaskPattern.ITaskTimingConfigSource,
        NewMuri.Core.ICoreTaskLoggingMetaSource
    {
        // From -var.json
        public ChegssDataSource dataSource;
        /// <summary>
        /// Its Evaluator decides correctness for every trial in ChegssTask.IsCorrect.
        /// </summary>
        public ChegssDataset dataset;
        public bool taskOnly;
        public bool enableAssessment;
        public bool enablePractice;
        public bool enableRemedial;
        public bool enableNewTutorial;

        public MuriFeedbackSettings feedbackSettings; // For more complex settings/instructions
        public bool useFeedbackContinueButton; // For simple REPLACE instructions instead of feedback
        public double enabledResponseButtonOpacity; // Changes if buttons are greyed out / faded to indicate disabled
        public double disabledResponseButtonOpacity;
        /// <summary>
        /// It receives each trial's isCorrect. When it is a ChegssStandardAlgorithm, its Difficulty
        /// also sets the background noise volume.
        /// </summary>
        public IAdaptiveDifficultyAlgorithm
            difficultyAlgorithm; // For difficulty change instructions and for algorithm info in logs
        public ChegssDatasetSourceAsset DatasetSourceAsset;
        public bool useSubmitButton;
        public string submitButtonText; // ex. "Next"
        public bool enableSkip;
        public string skipButtonKey; // ex. "space"
        /// <summary>
        /// Compared with the sequence index; it applies only when positive and when
        /// useDifficultyAlgorithm is false.
        /// </summary>
        public int terminateAfterNTrials;
        
        public ICoreTaskLoggingMeta LoggingMeta { get; set; }

        // Instantiated Objects
        public TaskPattern.ITaskTimingConfig TimingConfig { get; set; }
        public GeneralTaskResponseKeyboardInputConfig KeyboardConfig { get; set; }
        /// <summary>
        /// Gates both result submission and the difficulty-to-volume mapping, and turns off the
        /// trial cap.
        /// </summary>
        public bool useDifficultyAlgorithm{ get; set; }
        public IItemSelector itemSelector { get; set; }

        // Streamlined accessors
        public ISimpleStimulusResponseStimulusOptions StimulusOptions
        {
            get;
            set;
        }

        public ISimpleStimulusResponseResponseOptions ResponseOptions
        {
            get;
            set;
        }

        public float MasterVolume { get; set; }
        /// <summary>
        /// Used as the noise level whenever the difficulty mapping does not apply.
        /// </summary>
        public float noiseVolume { get; set; }
    }
}
