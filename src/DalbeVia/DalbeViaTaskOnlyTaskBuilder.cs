/*
 * Builds the single part used when taskOnly is set: the assessment flow with the "default"
 * dataset, run as DalbeViaTaskOnlyTask.
 */
using JALVOTIA.Core;
using UnityEngine;

namespace DalbeVia
{
    public class DalbeViaTaskOnlyTaskBuilder: DalbeViaAssessmentTaskBuilder
    {
        protected override TaskPattern.GeneralTask UseTask()
        {
            return new DalbeViaTaskOnlyTask();
        }

        protected override DalbeViaDataset UseDataset(DalbeViaDataSource dataSource) {
            return dataSource.DatasetWithKey("default");
        }
    }
}
