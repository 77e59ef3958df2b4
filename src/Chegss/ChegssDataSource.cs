/*
 * The task's trials. The dataset source asset holds the trial file and the pictures (and clips)
 * its items name; the data source reads the file once and builds the datasets the builders fetch
 * by key: default (the items that are not practice items, in the stage's item selector's order),
 * practice and remedial (the practice items, each in file order). A dataset hands out its items
 * one at a time and scores a response against its item. The build compiles this file into the
 * match-to-sample task too, renamed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Algorithm.ItemSelector;
using LightJson;
using NewMuri;
using TaskPattern;
using UnityEngine;

namespace Chegss
{
    /// <summary>
    /// One trial of the trial file: its number, whether it is a practice item, the choices' names
    /// and the correct one ("" where a timeout is the correct answer). The task's part of this
    /// class, beside its stimulus view, holds its stimulus.
    /// </summary>
    [Serializable]
    public partial class ChegssDatasetItem : IMuriDatasetItem
    {
        public int trialN;
        public bool practice;
        public List<string> choices = new List<string>();
        public string correctResponse = "";
    }

    /// <summary>
    /// The trial file and the pictures its items name, as blank placeholders named after their
    /// files where no art ships.
    /// </summary>
    public partial class ChegssDatasetSourceAsset : ScriptableObject
    {
        public TextAsset trials;
        public List<Sprite> images = new List<Sprite>();

        public Sprite Image(string imageName)
        {
            return images.Find(image => image.name == imageName);
        }
    }

    /// <summary>
    /// Parses the trial file: an object whose "trials" array holds the items.
    /// </summary>
    public class ChegssDatasetConfigLoader : DatasetConfigLoader
    {
        public List<ChegssDatasetItem> trials = new List<ChegssDatasetItem>();

        protected override void ParseJson(JsonObject json)
        {
            trials = JsonUtility.FromJson<ChegssDatasetConfigLoader>(json.ToString()).trials;
        }
    }

    public class ChegssTrialEvaluator : ITrialEvaluator
    {
        /// <summary>
        /// Correct when the response is the item's correct response; a timeout comes as "".
        /// </summary>
        public bool Evaluate(ChegssDatasetItem trial, string response)
        {
            return response == trial.correctResponse;
        }
    }

    public class ChegssDataset : MuriDataset
    {
        public List<ChegssDatasetItem> Trials { get; private set; }
        public ChegssTrialEvaluator Evaluator { get; } = new ChegssTrialEvaluator();

        public ChegssDataset(List<ChegssDatasetItem> trials, IItemSelector selector = null)
        {
            Trials = trials;
            SetAlgorithm(selector);
            Init();
        }

        protected override IMuriDatasetItem NextTrialWithIndex(int index)
        {
            return index < 0 || index >= Trials.Count ? null : Trials[index];
        }
    }

    public class ChegssDataSourceConfig : ITaskDataSourceConfig
    {
        public ChegssDatasetSourceAsset datasetSourceAsset;
        public IItemSelector SelectorAlgorithm;
    }

    public class ChegssDataSource : ITaskDataSource
    {
        private readonly Dictionary<string, ChegssDataset> _datasets = new Dictionary<string, ChegssDataset>();

        public void Configure(ITaskDataSourceConfig config)
        {
            ChegssDataSourceConfig sourceConfig = (ChegssDataSourceConfig)config;
            ChegssDatasetConfigLoader loader = (ChegssDatasetConfigLoader)new ChegssDatasetConfigLoader().Load(sourceConfig.datasetSourceAsset.trials);
            _datasets["default"] = new ChegssDataset(loader.trials.Where(item => !item.practice).ToList(), sourceConfig.SelectorAlgorithm);
            _datasets["practice"] = new ChegssDataset(loader.trials.Where(item => item.practice).ToList());
            _datasets["remedial"] = new ChegssDataset(loader.trials.Where(item => item.practice).ToList());
        }

        /// <summary>
        /// The dataset of that key, or null, with an error logged, for an unknown key.
        /// </summary>
        public ChegssDataset DatasetWithKey(string key)
        {
            if (!_datasets.TryGetValue(key, out ChegssDataset dataset))
            {
                Debug.LogError("[ChegssDataSource] DatasetWithKey - ERROR: invalid key: " + key);
            }
            return dataset;
        }
    }
}
