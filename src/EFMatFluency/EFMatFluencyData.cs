/*
 * The fluency task's data. The data source loads the problems of the dataset list the config
 * names from src/Resources/EFMatFluency/<FluencyDatasetList>.json: a list of problems ("7+5",
 * "9-4", "3x6") for each task, under "practice", "remedial" and "assessment". A task takes the
 * first problems of its list, as many as its block holds; the item configurator steps through
 * them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using LightJson;
using TaskPattern;
using UnityEngine;

namespace EFMatFluency
{
    /// <summary>
    /// A problem: its two numbers, its operation (+, -, x) and its answer.
    /// </summary>
    public class EFMatFluencyItemConfig
    {
        public int num1;
        public int num2;
        public string operation;
        public int answer;

        public string operationSymbol => operation;

        public static EFMatFluencyItemConfig Parse(string problem)
        {
            Match match = Regex.Match(problem, @"^(\d+)([-+x])(\d+)$");
            int num1 = int.Parse(match.Groups[1].Value), num2 = int.Parse(match.Groups[3].Value);
            string operation = match.Groups[2].Value;
            int answer = operation == "+" ? num1 + num2 : operation == "-" ? num1 - num2 : num1 * num2;
            return new EFMatFluencyItemConfig { num1 = num1, num2 = num2, operation = operation, answer = answer };
        }
    }

    public class EFMatFluencyDataset
    {
        public List<EFMatFluencyItemConfig> items;
    }

    public class EFMatFluencyDataSourceConfig : ITaskDataSourceConfig
    {
        public EFMatFluencyTaskConfig.FluencyDatasetList datasetList;
    }

    public class EFMatFluencyDataSource : ITaskDataSource
    {
        private JsonObject _sets;

        public void Configure(ITaskDataSourceConfig config)
        {
            string list = (config as EFMatFluencyDataSourceConfig).datasetList.ToString();
            _sets = JsonValue.Parse(Resources.Load<TextAsset>("EFMatFluency/" + list).text).AsJsonObject;
        }

        /// <summary>
        /// The first count problems of a task's list; none when the data holds no list for it.
        /// </summary>
        public EFMatFluencyDataset DatasetWithKey(string key, int count)
        {
            IEnumerable<JsonValue> problems = _sets.ContainsKey(key) ? _sets[key].AsJsonArray : new JsonArray();
            return new EFMatFluencyDataset { items = problems.Take(count).Select(p => EFMatFluencyItemConfig.Parse(p.AsString)).ToList() };
        }
    }

    public class EFMatFluencyItemConfiguratorConfig : ITaskItemConfiguratorConfig
    {
        public EFMatFluencyDataset dataset;
    }

    public class EFMatFluencyItemConfigurator : ITaskItemConfigurator
    {
        private EFMatFluencyDataset _dataset;

        /// <summary>
        /// The current trial's index in the dataset, from 0.
        /// </summary>
        public int trialIndex;

        public EFMatFluencyItemConfig Trial => _dataset.items[trialIndex];
        public EFMatFluencyItemConfig StimulusItemConfig => Trial;

        public ITaskItemConfigurator Configure(ITaskItemConfiguratorConfig config)
        {
            _dataset = (config as EFMatFluencyItemConfiguratorConfig).dataset;
            return this;
        }

        public void UpdateConfiguration(GeneralTaskItemConfiguratorParams parameters)
        {
            trialIndex = parameters.trialIndex;
        }

        public bool HasItemConfigs()
        {
            return trialIndex < _dataset.items.Count;
        }
    }

    public interface IEFMatFluencyStimulusSetItem { }

    public class EFMatFluencyFeedbackProperties : ITaskTrialFeedbackProperties
    {
        public EFMatFluencyTimingConfig timingConfig;
        public float duration;
        public bool isCorrect;
        public int selectedSum;
        public int correctSum;
        public bool skipFeedback;
    }
}
