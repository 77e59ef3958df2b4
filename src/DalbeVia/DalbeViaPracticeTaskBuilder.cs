/*
 * Builds the practice part. It runs the assessment flow with the "practice" dataset, adds a simple
 * sequence as long as that dataset, hides progress, and shows the tutorial entry keyed "practice".
 */
using CoreTP;
using JALVOTIA;
using JALVOTIA.Core;
using UnityEngine;

namespace DalbeVia
{
    public class DalbeViaPracticeTaskBuilder: DalbeViaAssessmentTaskBuilder
    {
        protected override JALVOTIA.Core.CoreGeneralTaskBuilder BaseBuilder() {
            var builder = base.BaseBuilder();
            // Taken after base.BaseBuilder has loaded the dataset through the overridden
            // UseDataset. For example, 8 practice trials give a sequence of 8. A null dataset
            // throws here.
            int trialCount = _taskConfig.dataset.Trials.Count;
            builder.SetAlgorithmConfig(UseSimpleSequenceAlgorithmConfig(trialCount));
            builder.SetTaskViewConfig(UseTaskViewConfig(includeProgess: false));
            return builder;
        }

        protected override TaskPattern.GeneralTask UseTask()
        {
            return new DalbeViaPracticeTask();
        }

        protected override DalbeViaDataset UseDataset(DalbeViaDataSource dataSource) {
            return dataSource.DatasetWithKey("practice");
        }

        protected override ICoreTaskTros UseCoreTaskTros()
        {
            return new JalvotiaTutorialTros();
        }

        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            JalvotiaTutorialsTrosConfig config = new JalvotiaTutorialsTrosConfig() {
                tutorialKeys = new string[] { "practice" },
            };
            return config;
        }
    }
}
