/*
 * Assessment builder variant for task-only mode. It swaps in LanneVoTaskOnlyTask, uses the default
 * dataset like its parent, and returns null from both Tros hooks where the parent supplies the
 * "task" key.
 */
using JALVOTIA.Core;
using UnityEngine;
using Core.SystemSettings;
using TaskPattern;
using CoreTP;

namespace LanneVo
{
    public class LanneVoTaskOnlyTaskBuilder : LanneVoAssessmentTaskBuilder
    {
        protected override GeneralTask UseTask()
        {
            return new LanneVoTaskOnlyTask();
        }

        protected override LanneVoDataset UseDataset(LanneVoDataSource dataSource)
        {
            return dataSource.DatasetWithKey("default");
        }

        protected override ICoreTaskTros UseCoreTaskTros()
        {
            return null;
        }

        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            return null;
        }
        
    }
}
