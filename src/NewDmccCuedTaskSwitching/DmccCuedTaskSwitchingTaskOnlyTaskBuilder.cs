/*
 * Assessment-derived builder that runs DmccCuedTaskSwitchingTaskOnlyTask on the "default" dataset.
 * That dataset is the fixedTrials subset or, when that list is empty, every loaded item. The
 * builder supplies neither a Tros nor a Tros config and returns null for both.
 */
using BGC.Tools;
using UnityEngine;
using UnityEngine.UI;
using Varjo.XR;
using TMPro;


namespace NewDmccCuedTaskSwitching
{
    public class DmccCuedTaskSwitchingTaskOnlyTaskBuilder : DmccCuedTaskSwitchingAssessmentTaskBuilder
    {
        protected override TaskPattern.GeneralTask UseTask()
        {
            return new DmccCuedTaskSwitchingTaskOnlyTask();
        }
        protected override DmccCuedTaskSwitchingDataset UseDataset(DmccCuedTaskSwitchingDataSource dataSource)
        {
            return dataSource.DatasetWithKey("default");
        }

        protected override CoreTP.ICoreTaskTros UseCoreTaskTros()
        {
            return null;
        }

        protected override CoreTP.ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            return null;
        }

    }
}
