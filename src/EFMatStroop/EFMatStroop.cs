/*
 * The number-comparison Stroop on the comparison task: pairs of numbers from min to max, at least
 * minDiff apart, each shown at one of numberOfStimulusSizes sizes. In a congruent trial the larger
 * number has the larger size, in an incongruent one the smaller (with a single size every trial is
 * neutral). The practice and the remedial round take one trial of each condition, the assessment
 * numberOfTrialsPerCondition, in random order.
 */
using System.Collections.Generic;
using System.Linq;
using EFMat;
using EFMatComparison;
using EFMatMagnitude;
using TaskPattern;
using UnityEngine;

namespace EFMatStroop
{
    public class EFMatStroopController : EFMatComparisonTaskController
    {
        protected override IEFMatTasksBuilder CreateTasksBuilder()
        {
            return new EFMatStroopTasks { TaskConfig = _config.taskConfg, ViewElements = _config.viewElements };
        }
    }

    public class EFMatStroopTasks : EFMatComparisonTasks
    {
        protected override EFMatMagnitudeDataSource CreateDataSource()
        {
            return new EFMatStroopDataSource();
        }
    }

    public class EFMatStroopTaskConfig : EFMatComparisonTaskConfig
    {
        public int numberOfTrialsPerCondition = 20;
        public int numberOfStimulusSizes = 2;
        public int min = 2;
        public int max = 6;
        public int minDiff = 2;
    }

    public class EFMatStroopTimingConfig : EFMatComparisonTimingConfig
    {
    }

    public class EFMatStroopDataSource : EFMatMagnitudeDataSource
    {
        public override void Configure(ITaskDataSourceConfig config)
        {
            // The data source config must carry an EFMatStroopTaskConfig; otherwise stroop is null
            // and the first Generate call throws.
            EFMatStroopTaskConfig stroop = (config as EFMatMagnitudeDataSourceConfig).taskConfig as EFMatStroopTaskConfig;
            // One trial per condition gives two items with two or more sizes, or one item with a
            // single size. Each dataset draws its own random trials.
            _datasets["practice"] = Generate(stroop, 1);
            _datasets["remedial"] = Generate(stroop, 1);
            // With the defaults this is 20 trials for each of congruent and incongruent, 40 in
            // all.
            _datasets["assessment"] = Generate(stroop, stroop.numberOfTrialsPerCondition);
        }

        private static EFMatMagnitudeDataset Generate(EFMatStroopTaskConfig config, int trialsPerCondition)
        {
            // With numberOfStimulusSizes at 1 or less the sizes cannot differ, so only neutral
            // trials are made.
            string[] conditions = config.numberOfStimulusSizes > 1 ? new[] { "congruent", "incongruent" } : new[] { "neutral" };
            // Ordered pairs of distinct numbers in min..max that are at least minDiff apart, with
            // each order counted. The defaults 2..6 with minDiff 2 give 12: (2,4), (2,5), (2,6),
            // (3,5), (3,6), (4,6) and their reverses. If no pair qualifies, for example when
            // minDiff exceeds max - min, the single pair (min, max) is used.
            var pairs = (from a in Enumerable.Range(config.min, config.max - config.min + 1)
                         from b in Enumerable.Range(config.min, config.max - config.min + 1)
                         where Mathf.Abs(a - b) >= config.minDiff && a != b
                         select (a, b)).DefaultIfEmpty((config.min, config.max)).ToList();
            var items = new List<EFMatComparisonDatasetItem>();
            foreach (string condition in conditions)
            {
                for (int i = 0; i < trialsPerCondition; i++)
                {
                    (int a, int b) = pairs[Random.Range(0, pairs.Count)];
                    // Unity's integer Random.Range excludes its maximum, so small falls in
                    // 0..sizes-2 and large in small+1..sizes-1, which keeps large above small.
                    // With 2 sizes, small is 0 and large is 1. Neutral trials give both numbers
                    // size 0.
                    int small = condition == "neutral" ? 0 : Random.Range(0, config.numberOfStimulusSizes - 1);
                    int large = condition == "neutral" ? 0 : Random.Range(small + 1, config.numberOfStimulusSizes);
                    // The first number gets the larger size when it is the larger number in a
                    // congruent trial, or the smaller one in an incongruent trial. For example,
                    // (5, 2) incongruent gives 5 the small size.
                    bool firstLarger = (a > b) == (condition == "congruent");
                    // Inserting each item at a random position from 0 to the current count
                    // shuffles the trials as they are built, which mixes the conditions.
                    items.Insert(Random.Range(0, items.Count + 1), new EFMatComparisonDatasetItem
                    {
                        stimType = config.stimType,
                        problemType = "whole",
                        numberPair = new EFMatComparisonDatasetItem.NumberPair { Number1 = a.ToString(), Number2 = b.ToString() },
                        condition = condition,
                        size1 = firstLarger ? large : small,
                        size2 = firstLarger ? small : large
                    });
                }
            }
            return new EFMatMagnitudeDataset(items);
        }
    }
}
