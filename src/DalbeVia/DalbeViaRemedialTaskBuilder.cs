/*
 * Builds the remedial part. It follows the practice flow but uses the "remedial" dataset, which
 * the data source builds from the same fixedPracticeTrials as practice. It runs
 * DalbeViaRemedialTask and uses the tutorial key "remedial".
 */
using CoreTP;
using JALVOTIA;
using JALVOTIA.Core;
using UnityEngine;

namespace DalbeVia
{
    public class DalbeViaRemedialTaskBuilder: DalbeViaPracticeTaskBuilder
    {
        protected override TaskPattern.GeneralTask UseTask()
        {
            return new DalbeViaRemedialTask();
        }

        protected override DalbeViaDataset UseDataset(DalbeViaDataSource dataSource) {
            return dataSource.DatasetWithKey("remedial");
        }

        protected override ICoreTaskTros UseCoreTaskTros()
        {
            return new JalvotiaTutorialTros();
        }

        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            JalvotiaTutorialsTrosConfig config = new JalvotiaTutorialsTrosConfig() {
                tutorialKeys = new string[] { "remedial" },
            };
            return config;
        }
    }
}
