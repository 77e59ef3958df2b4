/*
 * Builds the task-only run from the assessment builder. It swaps in DmccSternbergTaskOnlyTask,
 * takes the default dataset and returns null for both Tros hooks, so no Tros component or config
 * is supplied.
 */
using UnityEngine;
using NewMuri;

namespace NewDmccSternberg
{
public class DmccSternbergTaskOnlyTaskBuilder : DmccSternbergAssessmentTaskBuilder
{
	protected override TaskPattern.GeneralTask UseTask() {
		return new DmccSternbergTaskOnlyTask();
	}

	protected override DmccSternbergDataset UseDataset(DmccSternbergDataSource dataSource) {
		return dataSource.DatasetWithKey("default");
	}

	protected override CoreTP.ICoreTaskTros UseCoreTaskTros() {
		return null;
	}

	protected override CoreTP.ICoreTaskTrosConfig UseCoreTaskTrosConfig() {
		return null;
	}
}

} // end namespace
