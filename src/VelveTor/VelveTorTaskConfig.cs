/*
 * Holds one run's settings: the data source, dataset and stimulus set that builders attach, the
 * mode flags, the dataset and trial-file identifiers, the fixed trial strings, and the timing,
 * keyboard, selector and logging settings that VelveTorTask and its views read.
 */
using Core.Configs;

using Algorithm.ItemSelector;
using Algorithm.AlgorithmTimeConstraints;

using JALVOTIA;
using JALVOTIA.Core;
using TaskPattern;

namespace VelveTor
{
    /// <summary>
    /// The task config for the Stroop Squared Test
    /// </summary>

    public class VelveTorTaskConfig: 
    CoreTaskConfig, // the Core Framework's base task config class
    ICoreTaskLoggingMetaSource,
    ITaskTimingConfigSource,
    ISquaredTaskConfig
    {
        
        public VelveTorDataSource  dataSource;
        public VelveTorDataset     dataset;        
        public VelveTorStimulusSet stimulusSet;

        /// <summary>
        /// All mode flags start false, and the empty constructor changes nothing.
        /// </summary>
        public bool taskOnly = false;
        public bool enableTutorial = false;
        public bool enablePractice = false;
        public bool enableRemedial = false;
        public string datasetId;
        public string trialJsonFile;

        public string fixedTrials;
        public string fixedPracticeTrials;

        public ICoreTaskLoggingMeta LoggingMeta { get; set; }
        public ITaskTimingConfig TimingConfig { get; set; }
        
        public bool UseTrialCount { get; set; }
        public int TrialCount { get; set; }
        public IItemSelector SelectorAlgorithm { get; set; }
        public IAlgorithimTimeConstraints TimeConstraint { get; set; }

        /// <summary>
        /// VelveTorTask.NextTrial copies this onto every trial and into each response view config.
        /// </summary>
        public NewGeneralTaskResponseKeyboardInputConfig KeyboardConfig { get; set; }
        public SquaredCompressedConfig CompressedConfig { get; set; }

        public VelveTorTaskConfig()
        {
            
        }
    }
}
