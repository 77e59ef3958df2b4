/*
 * The PASAT task's data. The data source loads the cues of src/Resources/EFMatPasat/default.json:
 * a list of numbers for each task, under "practice", "remedial" and "assessment". The item
 * configurator steps through the numbers of its task: each trial's item is its number, the one
 * before (-1 for the first) and the sums its answer buttons show.
 */
using System.Collections.Generic;
using System.Linq;
using LightJson;
using TaskPattern;
using UnityEngine;

namespace EFMatPasat
{
    public class EFMatPasatItemConfig
    {
        public int currentCueNumber;
        public int previousCueNumber;
        public int minSum;
        public int numOptions;

        public bool IsFirst => previousCueNumber < 0;
        public int CorrectSum => currentCueNumber + previousCueNumber;
    }

    public class EFMatPasatDataSource : ITaskDataSource
    {
        private JsonObject _cues;

        public void Configure(ITaskDataSourceConfig config)
        {
            _cues = JsonValue.Parse(Resources.Load<TextAsset>("EFMatPasat/default").text).AsJsonObject;
        }

        /// <summary>
        /// The numbers of a task; none when the data holds none for it.
        /// </summary>
        public List<int> Cues(string key)
        {
            return _cues.ContainsKey(key) ? _cues[key].AsJsonArray.Select(cue => cue.AsInteger).ToList() : new List<int>();
        }
    }

    public class EFMatPasatItemConfiguratorConfig : ITaskItemConfiguratorConfig
    {
        public List<int> cues;
        public int minSum;
        public int maxSum;
    }

    public class EFMatPasatItemConfigurator : ITaskItemConfigurator
    {
        private EFMatPasatItemConfiguratorConfig _config;

        /// <summary>
        /// The current trial's index among the cues, from 0.
        /// </summary>
        public int trialIndex;

        public bool HasItemConfig => trialIndex < _config.cues.Count;

        public EFMatPasatItemConfig ItemConfig => new EFMatPasatItemConfig
        {
            currentCueNumber = _config.cues[trialIndex],
            previousCueNumber = trialIndex > 0 ? _config.cues[trialIndex - 1] : -1,
            minSum = _config.minSum,
            numOptions = _config.maxSum - _config.minSum + 1
        };

        public ITaskItemConfigurator Configure(ITaskItemConfiguratorConfig config)
        {
            _config = config as EFMatPasatItemConfiguratorConfig;
            return this;
        }

        public void Update(GeneralTaskItemConfiguratorParams parameters)
        {
            trialIndex = parameters.trialIndex;
        }
    }
}
