/*
 * The congruency task's data. Each trial shows shape A or B: on the left or the right, answered
 * on its own side for the target (A) and on the other side for the non-target (B); or in the
 * centre between two flankers, answered left for A and right for B. The tasks builder makes the
 * datasets of its blocks and keys them in the data source; the item configurator steps through
 * the dataset of its task.
 */
using System.Collections.Generic;
using System.Linq;
using TaskPattern;
using UnityEngine;

namespace EFMatCongruency
{
    public class EFMatCongruencyDatasetItem
    {
        public enum StimType
        {
            Shapes
        }

        public enum LetterNumTrialType
        {
            Letter,
            Number
        }

        /// <summary>
        /// Whether the letter and the number shown point to the same card.
        /// </summary>
        public enum LetterNumProblemType
        {
            Congruent,
            Incongruent
        }

        public bool isA;
        /// <summary>
        /// 0 left, 1 right, -1 in the centre between flankers.
        /// </summary>
        public int side;
        /// <summary>
        /// Whether the flankers are the same shape as the centre one.
        /// </summary>
        public bool congruent;
        public int correctResponse;
        public float jitterX;
        public float jitterY;
        public LetterNumTrialType letterNumTrialType;
        public LetterNumProblemType letterNumProblemType;
        public string problemValueStimA;
        public string problemValueStimB;

        public string Condition => side < 0 ? (congruent ? "congruent" : "incongruent") : (isA ? "target" : "nontarget");

        public static EFMatCongruencyDatasetItem Shape(bool isA, int side)
        {
            return new EFMatCongruencyDatasetItem { isA = isA, side = side, correctResponse = isA ? side : 1 - side };
        }

        /// <summary>
        /// A rule-switch trial such as "L A2": its rule (L letter, N number), then the letter and
        /// the number shown, answered on the side of the card (cards: left and right, such as "A1"
        /// and "B2") with the same letter, or number, as the rule says. A shows the letter rule.
        /// </summary>
        public static EFMatCongruencyDatasetItem LetterNumber(string trial, string[] cards)
        {
            bool letter = trial[0] == 'L';
            int letterSide = cards[0][0] == trial[2] ? 0 : 1, numberSide = cards[0][1] == trial[3] ? 0 : 1;
            return new EFMatCongruencyDatasetItem
            {
                isA = letter,
                side = letter ? letterSide : numberSide,
                correctResponse = letter ? letterSide : numberSide,
                letterNumTrialType = letter ? LetterNumTrialType.Letter : LetterNumTrialType.Number,
                letterNumProblemType = letterSide == numberSide ? LetterNumProblemType.Congruent : LetterNumProblemType.Incongruent,
                problemValueStimA = trial.Substring(2, 1),
                problemValueStimB = trial.Substring(3, 1)
            };
        }

        public static EFMatCongruencyDatasetItem Flanked(bool isA, bool congruent)
        {
            return new EFMatCongruencyDatasetItem { isA = isA, side = -1, congruent = congruent, correctResponse = isA ? 0 : 1 };
        }
    }

    public class EFMatCongruencyDataset
    {
        public string block;
        public List<EFMatCongruencyDatasetItem> Items { get; }

        /// <summary>
        /// The items in random order.
        /// </summary>
        public EFMatCongruencyDataset(string block, IEnumerable<EFMatCongruencyDatasetItem> items)
        {
            this.block = block;
            Items = items.ToList();
            for (int i = Items.Count - 1; i > 0; i--)
            {
                int j = Random.Range(0, i + 1);
                (Items[i], Items[j]) = (Items[j], Items[i]);
            }
        }
    }

    public class EFMatCongruencyDataSourceConfig : ITaskDataSourceConfig
    {
        public List<EFMatCongruencyDataset> datasets;
    }

    /// <summary>
    /// The datasets of a stage's blocks, by key; each Configure adds those of its config.
    /// </summary>
    public class EFMatCongruencyDataSource : ITaskDataSource
    {
        private readonly Dictionary<string, EFMatCongruencyDataset> _datasets = new Dictionary<string, EFMatCongruencyDataset>();

        public void Configure(ITaskDataSourceConfig config)
        {
            foreach (EFMatCongruencyDataset dataset in (config as EFMatCongruencyDataSourceConfig).datasets)
            {
                _datasets[dataset.block] = dataset;
            }
        }

        public EFMatCongruencyDataset DatasetWithKey(string key)
        {
            return _datasets.TryGetValue(key, out EFMatCongruencyDataset dataset) ? dataset : new EFMatCongruencyDataset(key, new EFMatCongruencyDatasetItem[0]);
        }
    }

    public class EFMatCongruencyItemConfiguratorConfig : ITaskItemConfiguratorConfig
    {
        public EFMatCongruencyDataset dataset;
    }

    public class EFMatCongruencyItemConfigurator : ITaskItemConfigurator
    {
        public EFMatCongruencyDataset Dataset { get; private set; }
        public int trialIndex;

        public bool HasItemConfig => trialIndex < Dataset.Items.Count;
        public EFMatCongruencyDatasetItem Trial => Dataset.Items[trialIndex];

        public ITaskItemConfigurator Configure(ITaskItemConfiguratorConfig config)
        {
            Dataset = (config as EFMatCongruencyItemConfiguratorConfig).dataset;
            return this;
        }

        public void Update(GeneralTaskItemConfiguratorParams parameters)
        {
            trialIndex = parameters.trialIndex;
        }
    }

    public class EFMatCongruencyTaskTrialResult : GeneralTaskTrialResult
    {
        public int response;
        public double presentationTime;
        public double reactionTime;
        public bool isSwitchTrial;
    }

    public class EFMatCongruencyFeedbackProperties : ITaskTrialFeedbackProperties
    {
        public EFMatCongruencyTimingConfig timingConfig;
        public bool isCorrect;
        public bool isPractice;
    }
}
