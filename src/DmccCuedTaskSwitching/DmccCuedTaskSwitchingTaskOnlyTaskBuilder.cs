using JALVOTIA;
using JALVOTIA.Core;
using CoreTP;
using TMPro;

using UnityEngine;
using UnityEngine.UI;

namespace DmccCuedTaskSwitching {
/// <summary>
/// Assessment builder variant that uses the task-only task on the "default" dataset and supplies no
/// TROS.
/// </summary>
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
    protected override ICoreTaskTros UseCoreTaskTros()
    {
        // Both TROS hooks return null, so this builder provides neither a TROS component nor its
        // config.
        return null;
    }

    protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
    {
        return null;
    }

}

}
