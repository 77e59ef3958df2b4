/*
 * The number line task's data. The data source loads the number set its config names from
 * src/Resources/EFMatNumberLine/<NumberSetLabel>.json: for each task ("practice", "remedial",
 * "assessment") the line's bounds and the numbers to place on it. A number's value is its place
 * on the line; a decimal percentage's is in thousandths of the line. The item configurator steps
 * through the dataset of its task.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using LightJson;
using TaskPattern;
using UnityEngine;

namespace EFMatNumberLine
{
    public class EFMatNumberLineDatasetItem
    {
        public enum NumberSetLabel
        {
            WholeNumbers,
            DecimalPercentage
        }

        /// <summary>
        /// The number as shown, and its value as written ("0.25" is 0.25).
        /// </summary>
        public string stimulus;
        public float percent;
        /// <summary>
        /// Where the number belongs on the line, in the line's units.
        /// </summary>
        public float value;
        public int numberLineMin;
        public int numberLineMax;
    }

    public class EFMatNumberLineDataset : IEFMatNumberLineNumberSet
    {
        public int MinNumberlineValue { get; }
        public int MaxNumberlineValue { get; }
        public List<string> StimulusSet { get; }
        public List<EFMatNumberLineDatasetItem> Items { get; }
        public int Count => Items.Count;

        public EFMatNumberLineDataset(int min, int max, IEnumerable<string> numbers, EFMatNumberLineDatasetItem.NumberSetLabel label)
        {
            MinNumberlineValue = min;
            MaxNumberlineValue = max;
            StimulusSet = numbers.ToList();
            Items = StimulusSet.Select(number =>
            {
                float percent = float.Parse(number, CultureInfo.InvariantCulture);
                return new EFMatNumberLineDatasetItem
                {
                    stimulus = number,
                    percent = percent,
                    value = label == EFMatNumberLineDatasetItem.NumberSetLabel.DecimalPercentage ? percent * 1000 : percent,
                    numberLineMin = min,
                    numberLineMax = max
                };
            }).ToList();
        }
    }

    public class EFMatNumberLineDataSourceConfig : ITaskDataSourceConfig
    {
        public EFMatNumberLineTaskConfig taskConfig;
    }

    public class EFMatNumberLineDataSource : ITaskDataSource
    {
        private readonly Dictionary<string, EFMatNumberLineDataset> _datasets = new Dictionary<string, EFMatNumberLineDataset>();

        public void Configure(ITaskDataSourceConfig config)
        {
            EFMatNumberLineDatasetItem.NumberSetLabel label = (config as EFMatNumberLineDataSourceConfig).taskConfig.numberSetLabel;
            JsonObject sets = JsonValue.Parse(Resources.Load<TextAsset>("EFMatNumberLine/" + label).text).AsJsonObject;
            foreach (KeyValuePair<string, JsonValue> set in sets)
            {
                _datasets[set.Key] = new EFMatNumberLineDataset(set.Value["min"].AsInteger, set.Value["max"].AsInteger,
                    set.Value["numbers"].AsJsonArray.Select(n => n.AsString), label);
            }
        }

        /// <summary>
        /// The dataset of a task; empty when the data holds none for it.
        /// </summary>
        public EFMatNumberLineDataset DatasetWithKey(string key)
        {
            return _datasets.TryGetValue(key, out EFMatNumberLineDataset dataset) ? dataset
                : new EFMatNumberLineDataset(0, 100, new string[0], EFMatNumberLineDatasetItem.NumberSetLabel.WholeNumbers);
        }
    }

    public class EFMatNumberLineItemConfiguratorConfig : ITaskItemConfiguratorConfig
    {
        public EFMatNumberLineDataset dataset;
    }

    public class EFMatNumberLineItemConfigurator : ITaskItemConfigurator
    {
        private EFMatNumberLineDataset _dataset;
        private EFMatNumberLineDatasetItem _item;

        /// <summary>
        /// The current trial's index in the dataset, from 0; UpdateConfiguration moves to it.
        /// </summary>
        public int trialIndex;

        public ITaskItemConfigurator Configure(ITaskItemConfiguratorConfig config)
        {
            _dataset = (config as EFMatNumberLineItemConfiguratorConfig).dataset;
            return this;
        }

        public void UpdateConfiguration()
        {
            _item = _dataset.Items[trialIndex];
        }

        public EFMatNumberLineDatasetItem Trial() => _item;

        /// <summary>
        /// What the trial's views show: the current item.
        /// </summary>
        public EFMatNumberLineDatasetItem Stim => _item;
    }

    /// <summary>
    /// The art of a number line, as a skin supplies it.
    /// </summary>
    public class EFMatNumberLineStimulusSet : ScriptableObject
    {
    }

    public class EFMatNumberLineFeedbackProperties : ITaskTrialFeedbackProperties
    {
        public EFMatNumberlineTimingConfig timingConfig;
        public bool isCorrect;
        public float selectedPercent;
        public float targetPercent;
        public bool isTimeout;
        /// <summary>
        /// The share of the task's trials done, this one included.
        /// </summary>
        public float progress;
    }
}
