/*
 * Assessment setup with the task-only task type, always using the "default" dataset.
 */
using UnityEngine;
using JALVOTIA;
using JALVOTIA.Core;
using TaskPattern;

namespace DmccStroop
{
    public class DmccStroopTaskOnlyTaskBuilder : DmccStroopAssessmentTaskBuilder
    {

        protected override GeneralTask UseTask()
        {
            return new DmccStroopTaskOnlyTask();
        }

        protected override DmccStroopDataset UseDataset(DmccStroopDataSource dataSource)
        {
            // The fixed key "default" replaces the datasetId lookup used by the assessment.
            return dataSource.DatasetWithKey("default");
        }

    }
}
