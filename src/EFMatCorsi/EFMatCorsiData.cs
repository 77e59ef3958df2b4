/*
 * The block-tapping task's data and settings. The data source loads the block sequences of
 * src/Resources/EFMatCorsi/Sequences.json, a list for each task ("Practice", "Remedial",
 * "Assessment"), the practice and remedial ones cut to their fixed number of trials when one is
 * set; each sequence is tapped back in the order shown, or backwards, as the dataset config's
 * sequence type says. The item configurator steps through the dataset of its task; with the
 * stop-after-two-errors algorithm the task ends after two failed sequences in a row. The data
 * source also picks the stimulus set of the config's stimulus type.
 */
using System.Collections.Generic;
using System.Linq;
using EFMat;
using LightJson;
using TaskPattern;
using UnityEngine;

namespace EFMatCorsi
{
    public class EFMatCorsiDatasetItem
    {
        public enum StimType
        {
            SmallGopher
        }

        public StimType stimType;
        /// <summary>
        /// The blocks lit, in order, and the blocks to tap, in order.
        /// </summary>
        public List<int> sequence;
        public List<int> correctResponse;
    }

    public class EFMatCorsiDatasetConfig
    {
        public enum DifficultyAlgorithmType
        {
            StopAfterTwoErrors,
            AllSequences
        }

        public enum SequenceTypes
        {
            Forward,
            Backward
        }

        public DifficultyAlgorithmType DifficultyAlgorithm;
        public SequenceTypes SequenceType;
        public EFMatCorsiDatasetItem.StimType StimType;
    }

    public class EFMatCorsiDataset
    {
        public string key;
        public EFMatCorsiDatasetConfig config;
        public List<EFMatCorsiDatasetItem> Items { get; }

        public EFMatCorsiDataset(string key, EFMatCorsiDatasetConfig config, IEnumerable<EFMatCorsiDatasetItem> items)
        {
            this.key = key;
            this.config = config;
            Items = items.ToList();
        }
    }

    public class EFMatCorsiDataSourceConfig : ITaskDataSourceConfig
    {
        public EFMatCorsiTaskConfig.TaskOnlyType taskOnlyType;
        public EFMatCorsiDatasetConfig corsiDatasetConfig;
        public bool enableNewTutorial;
        public bool enableTutorial;
        public bool enablePractice;
        public bool enableRemedial;
        public int fixedPracticeTrials;
        public int fixedRemedialTrials;
        public List<EFMatCorsiStimulusSet> stimulusSets;
        public EFMatCorsiDatasetItem.StimType stimType;
    }

    public class EFMatCorsiDataSource : ITaskDataSource
    {
        private readonly Dictionary<string, EFMatCorsiDataset> _datasets = new Dictionary<string, EFMatCorsiDataset>();

        public EFMatCorsiStimulusSet StimulusSet { get; private set; }

        public void Configure(ITaskDataSourceConfig config)
        {
            EFMatCorsiDataSourceConfig c = config as EFMatCorsiDataSourceConfig;
            StimulusSet = c.stimulusSets.FirstOrDefault(set => set.stimType == c.stimType);
            JsonObject sets = JsonValue.Parse(Resources.Load<TextAsset>("EFMatCorsi/Sequences").text).AsJsonObject;
            foreach (KeyValuePair<string, JsonValue> set in sets)
            {
                int fixedTrials = set.Key == "Practice" ? c.fixedPracticeTrials : set.Key == "Remedial" ? c.fixedRemedialTrials : 0;
                IEnumerable<EFMatCorsiDatasetItem> items = set.Value.AsJsonArray.Select(sequence => Item(sequence.AsJsonArray, c.corsiDatasetConfig));
                _datasets[set.Key] = new EFMatCorsiDataset(set.Key, c.corsiDatasetConfig, fixedTrials > 0 ? items.Take(fixedTrials) : items);
            }
        }

        private static EFMatCorsiDatasetItem Item(JsonArray blocks, EFMatCorsiDatasetConfig config)
        {
            List<int> sequence = blocks.Select(block => block.AsInteger).ToList();
            return new EFMatCorsiDatasetItem
            {
                stimType = config.StimType,
                sequence = sequence,
                correctResponse = config.SequenceType == EFMatCorsiDatasetConfig.SequenceTypes.Backward ? Enumerable.Reverse(sequence).ToList() : sequence
            };
        }

        /// <summary>
        /// The dataset of a task; empty when the data holds none for it.
        /// </summary>
        public EFMatCorsiDataset DatasetWithKey(string key)
        {
            return _datasets.TryGetValue(key, out EFMatCorsiDataset dataset) ? dataset : new EFMatCorsiDataset(key, new EFMatCorsiDatasetConfig(), new EFMatCorsiDatasetItem[0]);
        }
    }

    public class EFMatCorsiItemConfiguratorConfig : ITaskItemConfiguratorConfig
    {
        public EFMatCorsiDataset dataset;
    }

    public class EFMatCorsiItemConfigurator : ITaskItemConfigurator
    {
        private int _errorsInARow;

        public EFMatCorsiDataset Dataset { get; private set; }
        public int trialIndex;

        public bool HasItemConfig => trialIndex < Dataset.Items.Count &&
            !(Dataset.config.DifficultyAlgorithm == EFMatCorsiDatasetConfig.DifficultyAlgorithmType.StopAfterTwoErrors && _errorsInARow >= 2);

        public EFMatCorsiDatasetItem Trial => Dataset.Items[trialIndex];

        public ITaskItemConfigurator Configure(ITaskItemConfiguratorConfig config)
        {
            Dataset = (config as EFMatCorsiItemConfiguratorConfig).dataset;
            return this;
        }

        /// <summary>
        /// Moves to the trial's index, counting the failed sequences in a row up to the last one.
        /// </summary>
        public void Update(GeneralTaskItemConfiguratorParams parameters)
        {
            trialIndex = parameters.trialIndex;
            if (parameters.trialResult is GeneralTaskTrialResult result)
            {
                _errorsInARow = result.isCorrect ? 0 : _errorsInARow + 1;
            }
        }
    }

    /// <summary>
    /// The art of a stimulus type: a block, and a block lit or tapped.
    /// </summary>
    public class EFMatCorsiStimulusSet : ScriptableObject
    {
        public EFMatCorsiDatasetItem.StimType stimType;
        public Sprite block;
        public Sprite highlightedBlock;
    }

    /// <summary>
    /// The settings of a block-tapping stage: which tasks run, the sequences' order and stopping
    /// rule, the practice and remedial lengths, the errors that fail a practice, the timing, and
    /// whether the blocks are tapped or dragged across. A stage with distractors sets the delegate
    /// each presented block is reported to.
    /// </summary>
    public class EFMatCorsiTaskConfig : ITaskConfig, IEFMatHasLoggingMeta, ITaskTimingConfigSource
    {
        public enum TaskOnlyType
        {
            None,
            Practice,
            PracticeAndRemedial,
            Assessment
        }

        public TaskOnlyType taskOnlyType;
        public bool enableNewTutorial;
        public bool enableTutorial = true;
        public bool enablePractice = true;
        public bool enableRemedial = true;
        public EFMatCorsiDatasetConfig.DifficultyAlgorithmType difficultyAlgorithm;
        public EFMatCorsiDatasetConfig.SequenceTypes sequencesType;
        public int fixedPracticeTrials;
        public int fixedRemedialTrials;
        public EFMatCorsiDatasetItem.StimType stimType;
        public int practiceErrorsForRemedial = 1;
        public bool usingDragMode;
        public IStimulusSequenceDelegate sequenceDelegate;
        public EFMatLoggingMeta LoggingMeta { get; set; }
        public ITaskTimingConfig TimingConfig { get; set; } = new EFMatCorsiTimingConfig();
    }

    /// <summary>
    /// Seconds: the wait before a sequence, each block lit, the response waited for, the practice
    /// mark shown and the pause after each trial.
    /// </summary>
    public class EFMatCorsiTimingConfig : GeneralTaskTimingConfig
    {
        public float preTaskTime = 0.5f;
        public float stimDisplayTime = 1f;
        public float responseTime = 15f;
        public float feedbackTime = 1.5f;
        public float itiTime = 0.5f;
    }

    /// <summary>
    /// What a trial's sequences run: the item, the timing and the delegate of the presented blocks.
    /// </summary>
    public class EFMatCorsiTaskTrialConfig : ITaskTrialConfig
    {
        public EFMatCorsiDatasetItem item;
        public EFMatCorsiTimingConfig timingConfig;
        public IStimulusSequenceDelegate sequenceDelegate;
    }

    public class EFMatCorsiTaskTrialResult : GeneralTaskTrialResult
    {
        public List<int> response;
        public double presentationTime;
        public double reactionTime;
    }

    public class EFMatCorsiFeedbackProperties : ITaskTrialFeedbackProperties
    {
        public EFMatCorsiTimingConfig timingConfig;
        public bool isCorrect;
    }
}
