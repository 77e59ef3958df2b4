/*
 * Builds the tutorial part. It keeps the assessment flow and its infinite sequence but swaps in
 * the tutorial task and views. It shows five tutorial entries in order and uses the "tutorial"
 * dataset, which the data source builds with zero trials.
 */
using CoreTP;
using JALVOTIA;
using JALVOTIA.Core;
using TaskPattern;
using UnityEngine;

namespace DalbeVia
{
    public class DalbeViaTutorialTaskBuilder: DalbeViaAssessmentTaskBuilder
    {
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            var builder = base.BaseBuilder();
            return builder;
        }

        protected override GeneralTaskView UseTaskView()
        {
            return new SolvirelTutorialTaskView();
        }

        protected override GeneralTask UseTask()
        {
            return new JalvotiaTutorialTask();
        }

        protected override GeneralTaskView UseStimulusView()
        {
            return new JalvotiaTutorialStimulusView();
        }

        protected override GeneralTaskResponseView UseResponseView()
        {
            return new JalvotiaTutorialResponseView();
        }

        protected override ICoreTaskTros UseCoreTaskTros()
        {
            return new JalvotiaTutorialTros();
        }

        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            JalvotiaTutorialsTrosConfig config = new JalvotiaTutorialsTrosConfig() {
                tutorialKeys = new string[] { "flanker-01", "flanker-02", "flanker-03", "flanker-04", "flanker-05" },
            };
            return config;
        }

        protected override DalbeViaDataset UseDataset(DalbeViaDataSource dataSource) {
            // This dataset is built with CreateZeroTrials, so it always holds no trials.
            return dataSource.DatasetWithKey("tutorial");
        }
    }
}
