/*
 * Builds the single task used when taskOnly is set: the assessment setup with a task-only task
 * type.
 */
using JALVOTIA;
using JALVOTIA.Core;
using CoreTP;
using TaskPattern;
using LowPowerDisplay;

namespace Back2
{
	public class Back2TaskOnlyTaskBuilder : Back2AssessmentTaskBuilder
	{
    protected override GeneralTask UseTask()
    {
      return new Back2TaskOnlyTask();
    }

		/// <summary>
		/// Same key as the assessment, so both run the same trials.
		/// </summary>
		protected override Back2Dataset UseDataset(Back2DataSource dataSource)
		{
			return dataSource.DatasetWithKey("default");
		}

	}
}
