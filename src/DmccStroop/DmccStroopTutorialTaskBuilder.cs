/*
 * Builds the tutorial session: the generic tutorial task and views run over a dataset with no
 * trials and show four keyed pages in order. It inherits the assessment setup, so the config,
 * stimulus set and item configurator are still assigned.
 */
using UnityEngine;
using JALVOTIA;
using JALVOTIA.Core;
using TaskPattern;
using CTP = CoreTP;

namespace DmccStroop
{
    public class DmccStroopTutorialTaskBuilder : DmccStroopAssessmentTaskBuilder
    {
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            // Only forwards, so the infinite-sequence algorithm and the assessment's configurator
            // setup still apply.
            return base.BaseBuilder();

        }

        protected override GeneralTask UseTask()
        {
            return new MuriTutorialTask();
        }

        protected override GeneralTaskView UseStimulusView()
        {
            return new MuriTutorialStimulusView();
        }

        protected override GeneralTaskResponseView UseResponseView()
        {
            return new MuriTutorialResponseView();
        }

        protected override CoreTP.ICoreTaskTros UseCoreTaskTros()
        {
            return new MuriTutorialTros();
        }

        protected override CoreTP.ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            MuriTutorialsTrosConfig config = new MuriTutorialsTrosConfig {
                tutorialKeys = new[] { "stroop-01", "stroop-02", "stroop-03", "stroop-04" }
            };
            return config;
        }

        protected override DmccStroopDataset UseDataset(DmccStroopDataSource dataSource)
        {
            // The tutorial dataset has zero trials, and the data source applies no timing to it.
            return dataSource.DatasetWithKey("tutorial");
        }
    }

}
