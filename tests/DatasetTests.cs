/*
 * Feeds datasets to the data sources through a DatasetSourceAssetSet and checks which trials come
 * out. The MURI hub source reads its shipped file and puts the configured timing on every item.
 * The DalbeVia dataset is built from an inline three-row flanker JSON with an in-order selector
 * and a five-trial count, then drained with NextTrial until it gives null.
 */
using System.Collections.Generic;
using System.Linq;
using Algorithm.AlgorithmTimeConstraints;
using Algorithm.ItemSelector;
using DalbeVia;
using JALVOTIA;
using MuriHub;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The program's data sources reading their datasets through the asset set: the MURI
    /// hub's from the data file that ships with the program, DalbeVia's dataset from a test text,
    /// handed out by the Jalvotia dataset's selection.
    /// </summary>
    [Collection("PlayerLoop")]
    public class DatasetTests
    {
        /// <summary>
        /// Three rows numbered 1 to 3; the tests identify each drawn trial by its TrialN.
        /// </summary>
        private const string Flanker = "[" +
            "{\"TrialN\": 1, \"stim\": \"<<<<<\", \"r1\": \"<\", \"r2\": \">\", \"ans\": 1, \"type\": \"congruent\", \"TrialSwitch\": \"\"}," +
            "{\"TrialN\": 2, \"stim\": \">><>>\", \"r1\": \"<\", \"r2\": \">\", \"ans\": 1, \"type\": \"incongruent\", \"TrialSwitch\": \"switch\"}," +
            "{\"TrialN\": 3, \"stim\": \">>>>>\", \"r1\": \"<\", \"r2\": \">\", \"ans\": 2, \"type\": \"congruent\", \"TrialSwitch\": \"switch\"}]";

        public DatasetTests()
        {
            PlayerLoop.Reset();
        }

        /// <summary>
        /// The DalbeVia helper names its asset "default", the key it then asks the set for.
        /// </summary>
        private static DatasetSourceAssetSet AssetSet(TextAsset dataset)
        {
            var assetSet = ScriptableObject.CreateInstance<DatasetSourceAssetSet>();
            assetSet.datasets = new List<TextAsset> { dataset };
            return assetSet;
        }

        /// <summary>
        /// Empty fixedTrials yields every row in file order, while "3, 0" yields only those rows,
        /// as listed. The expected rows are indexes into correct and probes below.
        /// </summary>
        [Theory]
        [InlineData("", new[] { 0, 1, 2, 3 })]
        [InlineData("3, 0", new[] { 3, 0 })]
        public void TheMuriHubDataSourceReadsItsShippedDataFile(string fixedTrials, int[] rows)
        {
            var dataSource = new MuriHubDataSource();
            dataSource.Configure(new MuriHubDataSourceConfig
            {
                datasetSourceAssetSet = AssetSet(Resources.Load<TextAsset>("MuriHub/default")),
                timingConfig = new MuriHubTimingConfig { itiDurationSec = 0.5f, stimDisplayTime = 1.5f, trialTimoutTime = 4f },
                fixedTrials = fixedTrials
            });

            List<MuriHubDatasetItem> trials = dataSource.DatasetWithKey("default").Trials;
            int[] correct = { 0, 0, 2, 1 };
            string[] probes = { "scene1", "face1", "scene1", "face2" };
            Assert.Equal(rows.Select(r => (probes[r], correct[r])), trials.Select(t => (t.probe, t.correctResponse)));
            Assert.All(trials, t => Assert.Equal((0.5f, 1.5f, 4f), (t.itiDurationSec, t.stimDisplayTime, t.trialTimoutTime)));
        }

        /// <summary>
        /// The default dataset as DalbeVia's data source builds it, with an in-order selector and
        /// a count of five trials.
        /// </summary>
        private static DalbeViaDataset DalbeVia(string fixedTrials, IAlgorithimTimeConstraints timeConstraint)
        {
            string json = AssetSet(new TextAsset(Flanker) { name = "default" }).GetJsonText("default", "");
            var dataset = new DalbeViaDataset();
            dataset.SetAlgorithm(new InOrderItemSelector());
            dataset.SetTimeConstraints(timeConstraint);
            // Five trials from three rows with the in-order selector wraps round: 1, 2, 3, 1, 2.
            dataset.SetTrialCountConstraints(true, 5);
            dataset.CreateTrials(fixedTrials, (DalbeViaDatasetConfigLoader)new DalbeViaDatasetConfigLoader().Load(null, json));
            dataset.Init();
            return dataset;
        }

        private static List<int> Run(DalbeViaDataset dataset)
        {
            var trials = new List<int>();
            // The as-cast gives null both when NextTrial returns null and when it returns another
            // item type; either ends the loop.
            for (var item = dataset.NextTrial() as DalbeViaDatasetItem; item != null; item = dataset.NextTrial() as DalbeViaDatasetItem)
            {
                trials.Add(item.trialN);
            }
            return trials;
        }

        /// <summary>
        /// "2,0" picks rows by zero-based index, giving TrialN 3 then 1, and overrides the count of
        /// five, so only two trials run.
        /// </summary>
        [Theory]
        [InlineData("", new[] { 1, 2, 3, 1, 2 })]
        [InlineData("2,0", new[] { 3, 1 })]
        public void TheSelectorRunsForTheTrialCountButFixedTrialsRunAsListed(string fixedTrials, int[] trials)
        {
            Assert.Equal(trials, Run(DalbeVia(fixedTrials, new AlgorithmNoTimeConstraint())));
        }

        [Fact]
        public void NoTrialStartsOnceTheTimeIsUp()
        {
            // MaxTime 1 with 1.1 s of loop time between calls: the first trial starts, the second
            // is refused.
            DalbeViaDataset dataset = DalbeVia("", new AlgorithmMaxTimeConstraint { MaxTime = 1 });

            Assert.NotNull(dataset.NextTrial());
            PlayerLoop.RunFor(1.1f);
            Assert.Null(dataset.NextTrial());
        }
    }
}
