/*
 * The magnitude task's data. The data source loads the number set the config names from
 * src/Resources/EFMatMagnitude/<NumberSetLabel>.json: a list of pairs ("3/4" for a fraction) for
 * each task, under "practice", "remedial" and "assessment". The item configurator steps through
 * the dataset of its task and says which of the pair is the larger.
 */
using System.Collections.Generic;
using System.Linq;
using EFMatComparison;
using LightJson;
using TaskPattern;
using UnityEngine;

namespace EFMatMagnitude
{
    public class EFMatMagnitudeDataSourceConfig : ITaskDataSourceConfig
    {
        public EFMatComparisonTaskConfig taskConfig;
    }

    public class EFMatMagnitudeDataSource : ITaskDataSource
    {
        protected readonly Dictionary<string, EFMatMagnitudeDataset> _datasets = new Dictionary<string, EFMatMagnitudeDataset>();

        public virtual void Configure(ITaskDataSourceConfig config)
        {
            EFMatComparisonTaskConfig taskConfig = (config as EFMatMagnitudeDataSourceConfig).taskConfig;
            string label = taskConfig.numberSetLabel.ToString();
            JsonObject sets = JsonValue.Parse(Resources.Load<TextAsset>("EFMatMagnitude/" + label).text).AsJsonObject;
            foreach (KeyValuePair<string, JsonValue> set in sets)
            {
                _datasets[set.Key] = new EFMatMagnitudeDataset(set.Value.AsJsonArray.Select(pair => new EFMatComparisonDatasetItem
                {
                    stimType = taskConfig.stimType,
                    problemType = taskConfig.numberSetLabel == EFMatComparisonDatasetItem.NumberSetLabel.Fractions ? "fractions" : "whole",
                    numberPair = new EFMatComparisonDatasetItem.NumberPair { Number1 = pair[0].AsString, Number2 = pair[1].AsString }
                }));
            }
        }

        /// <summary>
        /// The dataset of a task; empty when the data holds none for it.
        /// </summary>
        public EFMatMagnitudeDataset DatasetWithKey(string key)
        {
            return _datasets.TryGetValue(key, out EFMatMagnitudeDataset dataset) ? dataset : new EFMatMagnitudeDataset(new EFMatComparisonDatasetItem[0]);
        }
    }

    public class EFMatMagnitudeDataset : IEFMatMagnitudeNumberSet
    {
        public List<EFMatComparisonDatasetItem> Items { get; }

        public EFMatMagnitudeDataset(IEnumerable<EFMatComparisonDatasetItem> items)
        {
            Items = items.ToList();
        }

        public List<(string, string)> StimulusSet => Items.Select(item => (item.numberPair.Number1, item.numberPair.Number2)).ToList();
    }

    public class EFMatMagnitudeItemConfiguratorConfig : ITaskItemConfiguratorConfig
    {
        public EFMatMagnitudeDataset dataset;
    }

    public class EFMatMagnitudeItemConfigurator : ITaskItemConfigurator
    {
        private EFMatMagnitudeDataset _dataset;

        /// <summary>
        /// The current trial's index in the dataset, from 0.
        /// </summary>
        public int trialIndex;

        public int Count => _dataset.Items.Count;
        public bool HasItemConfig => trialIndex < Count;

        public ITaskItemConfigurator Configure(ITaskItemConfiguratorConfig config)
        {
            _dataset = (config as EFMatMagnitudeItemConfiguratorConfig).dataset;
            return this;
        }

        public void Update(GeneralTaskItemConfiguratorParams parameters)
        {
            trialIndex = parameters.trialIndex;
        }

        public EFMatComparisonDatasetItem Trial()
        {
            return _dataset.Items[trialIndex];
        }

        public EFMatComparisonItemConfig StimulusLeft => ItemConfig(Trial().numberPair.Number1, Trial().size1);
        public EFMatComparisonItemConfig StimulusRight => ItemConfig(Trial().numberPair.Number2, Trial().size2);

        /// <summary>
        /// Whether the chosen number is the larger of the pair (either, when they are equal).
        /// </summary>
        public bool IsCorrect(float selectedNumber)
        {
            EFMatComparisonDatasetItem.NumberPair pair = Trial().numberPair;
            return selectedNumber == Mathf.Max(pair.Number1Value, pair.Number2Value);
        }

        private EFMatComparisonItemConfig ItemConfig(string number, int size)
        {
            return new EFMatComparisonItemConfig { problemType = Trial().problemType, numString = number, size = size };
        }
    }
}
