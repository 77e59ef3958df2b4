/*
 * Same sequence and view setup as practice, but with the remedial task type, the "remedial"
 * dataset and tutorial screens keyed "remedial".
 */
using UnityEngine;
using JALVOTIA;
using JALVOTIA.Core;
using TaskPattern;
using CTP = CoreTP;

namespace DmccStroop
{
    public class DmccStroopRemedialTaskBuilder : DmccStroopPracticeTaskBuilder
    {
        protected override GeneralTask UseTask()
        {
            return new DmccStroopRemedialTask();
        }

        /// <summary>
        /// The data source builds "remedial" from the same fixed practice selection as "practice",
        /// so the trials match while the dataset object is separate.
        /// </summary>
        protected override DmccStroopDataset UseDataset(DmccStroopDataSource dataSource)
        {
            return dataSource.DatasetWithKey("remedial");
        }

        protected override CoreTP.ICoreTaskTros UseCoreTaskTros()
        {
            return new MuriTutorialTros();
        }

        protected override CoreTP.ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            MuriTutorialsTrosConfig config = new MuriTutorialsTrosConfig {
                tutorialKeys = new[] { "remedial" }
            };
            return config;
        }

    }
}
