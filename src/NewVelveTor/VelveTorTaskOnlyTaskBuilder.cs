/*
 * Task-only stage: the assessment wiring and default dataset with its own task object. Both
 * tutorial factories return null, so no tutorial screens are configured.
 */
using TaskPattern;
using EFMat;
using NewMuri;
using CoreTP;
using NewMuri.Core;

#nullable enable
namespace NewVelveTor
{
    /*
	 * TaskOnly version builder provides a configuration for running the NewVelveTor assessment version without the tutorial
	 *
	 * */
    public class VelveTorTaskOnlyTaskBuilder : VelveTorAssessmentTaskBuilder
    {
        protected override GeneralTask UseTask()
        {
            return new VelveTorTaskOnlyTask();
        }

        protected override VelveTorDataset? UseDataset(VelveTorDataSource dataSource)
        {
            return dataSource.DatasetWithKey("default");
        }

        protected override ICoreTaskTros? UseCoreTaskTros()
        {
            return null;
        }

        protected override ICoreTaskTrosConfig? UseCoreTaskTrosConfig()
        {
            return null;
        }
    }
}
