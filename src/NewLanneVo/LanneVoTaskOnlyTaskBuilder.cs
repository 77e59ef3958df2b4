/*
 * Task-only stage: the assessment setup on the "default" dataset with a task-only task and null
 * for both the Tros object and its config.
 */
using CoreTP;
using TaskPattern;

namespace NewLanneVo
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
