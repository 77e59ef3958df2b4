/*
 * Holds every setting for one Stroop-squared run: which stages are enabled, where trials come
 * from, timing, keyboard input, button opacity and logging. The task reads dataset, TimingConfig,
 * KeyboardConfig, the opacities, feedbackSettings, stimulusVerticalOffset and LoggingMeta from it
 * while building and scoring trials.
 */
using NewMuri;
using NewMuri.Core;
using TaskPattern;
using UnityEngine;
using GeneralTaskResponseKeyboardInputConfig = NewMuri.Core.GeneralTaskResponseKeyboardInputConfig;

namespace NewVelveTor
{
    public class VelveTorTaskConfig : CoreTaskConfig, ISquaredTaskConfig, ITaskTimingConfigSource
    {
        public ICoreTaskLoggingMeta LoggingMeta { get; set; }
        public int PracticeErrorsForRemedial { get; set; }
        public bool UseTrialCount { get; set; }
        public int TrialCount { get; set; }
        public VelveTorDataSource dataSource;
        /// <summary>
        /// The task scores every response through this dataset's Evaluator, so the dataset must be
        /// set before the first trial is evaluated.
        /// </summary>
        public VelveTorDataset dataset;
        public VelveTorStimulusSet stimulusSet;
        public bool taskOnly;
        public bool enableAssessment;
        public bool enableTutorial;
        public bool enablePractice;
        public bool enableRemedial;
        public bool enableNewTutorial;
        public string datasetId;
        public string trialJsonFile;
        public MuriFeedbackSettings feedbackSettings;
        public string fixedTrials;
        public string fixedPracticeTrials;
        /// <summary>
        /// Passed to the response view as the alpha of enabled and disabled response buttons.
        /// </summary>
        public float enabledResponseButtonOpacity;
        public float disabledResponseButtonOpacity;
        /// <summary>
        /// Passed unchanged to the stimulus view config on every trial.
        /// </summary>
        public double stimulusVerticalOffset;
        
        public ITaskTimingConfig TimingConfig { get; set; }
        public Algorithm.ItemSelector.IItemSelector SelectorAlgorithm { get; set; }
        public Algorithm.AlgorithmTimeConstraints.IAlgorithimTimeConstraints TimeConstraint { get; set; }
        public GeneralTaskResponseKeyboardInputConfig KeyboardConfig { get; set; }
        public SquaredCompressedConfig CompressedConfig { get; set; }
    }
}
