/*
 * Runs the practice session. It reuses the assessment setup, but UseDataset picks the "practice"
 * dataset, so the config, configurator and trial count all refer to it. It adds a simple-sequence
 * algorithm config sized to that dataset, turns progress display off and shows tutorial screens
 * keyed "practice".
 */
using UnityEngine;
using JALVOTIA;
using JALVOTIA.Core;
using TaskPattern;
using CTP = CoreTP;

namespace DmccStroop
{
    public class DmccStroopPracticeTaskBuilder : DmccStroopAssessmentTaskBuilder
    {
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            CoreGeneralTaskBuilder builder = base.BaseBuilder();
            // The dataset was set by the base call through the overridden UseDataset. For example,
            // fixedPracticeTrials "0,2,5" with at least six loaded items gives 3, while an empty
            // selection gives every loaded item.
            int trialCount = _taskConfig.dataset.Trials.Count;
            builder.SetAlgorithmConfig(UseSimpleSequenceAlgorithmConfig(trialCount));
            builder.SetTaskViewConfig(UseTaskViewConfig(false));
            return builder;
        }

        protected override GeneralTask UseTask()
        {
            return new DmccStroopPracticeTask();
        }

        protected override DmccStroopDataset UseDataset(DmccStroopDataSource dataSource)
        {
            return dataSource.DatasetWithKey("practice");
        }

        protected override CoreTP.ICoreTaskTros UseCoreTaskTros()
        {
            return new MuriTutorialTros();
        }

        protected override CoreTP.ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            MuriTutorialsTrosConfig config = new MuriTutorialsTrosConfig {
                tutorialKeys = new[] { "practice" }
            };
            return config;
        }

    }
}
