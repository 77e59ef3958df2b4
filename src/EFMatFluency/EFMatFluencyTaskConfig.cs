/*
 * Settings for the fluency task: which stages run, sum ranges and trial counts per block, timing,
 * dataset choice, keypad side and feedback. It also carries logging meta and a timing config that
 * are assigned at runtime.
 */
using System;
using TaskPattern;
using EFMatCongruency;

namespace EFMatFluency
{
    public class EFMatFluencyTaskConfig : EFMatCongruencyTaskConfig, EFMat.IEFMatHasLoggingMeta
    {
        public bool taskOnly;
        public bool enableTutorial = true;
        public bool enablePractice = true;
        public bool enableRemedial = true;
        public bool enableAssessment = true;
        public bool enableNewTutorial;
        /// <summary>
        /// A flags enum with None at 0, so the default skipScreens skips nothing. MockTrialIntro
        /// has the value 1.
        /// </summary>
        [Flags]
        public enum SkipScreens
        {
            None,
            MockTrialIntro
        }
        public SkipScreens skipScreens;

        public bool showTimer;

        public int minSumFirstSet = 6;
        public int maxSumFirstSet = 10;
        public int minSumSecondSet = 11;
        public int maxSumSecondSet = 14;
        public int numTrialsPerPracticeBlock = 6;
        public int numTrialsPerBlock = 21;
        /// <summary>
        /// Passed to the stimulus view as cueTime in each trial's stimulus config.
        /// </summary>
        public float cueTime = 1.0f;

        public EFMatFluencyDataSource dataSource;
        public EFMatFluencyDataset dataset;
        public EFMatFluencyStimulusSet stimulusSet;

        public enum FluencyDatasetList
        {
            QM,
            WJ,
            MAX
        }

        public FluencyDatasetList datasetList;

        // trial config
        public float stimPrepDuration = 1.00f;
        public float cueDuration = 3.00f;
        public float highlightDuration = 1f;

        // randomized
        public int blockSampleCountPerNumberSet = 1;
        public double durationPerSet = 180.000;

        // Remedial settings
        public bool usingRemedial;
        public int practiceErrorsForRemedial;

        public enum KeypadType { Left, Right };
        public KeypadType keypadType;

        /// <summary>
        /// Optional. When it is null, the task's logger setup leaves stage info and script context
        /// unset.
        /// </summary>
        public EFMat.EFMatLoggingMeta LoggingMeta { get; set; }

        public bool randomSetFirst;
        public bool qmDataset;
        public bool wjDataset;
        public bool additionDataset;
        public bool subtractionDataset;
        public bool multiplicationDataset;
        public bool divisionDataset;
        public bool allOperationsDataset;
        public bool randomFixedDataset;
        public int numberSet;

        public NewMuri.MuriFeedbackSettings feedbackSettings;
        /// <summary>
        /// The task reads this as an EFMatFluencyTimingConfig for every trial, every feedback and
        /// every pretrial delay, so it must hold that type before the task runs.
        /// </summary>
        public ITaskTimingConfig TimingConfig { get; set; }
    }
}
