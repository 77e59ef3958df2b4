using UnityEngine;
using TaskPattern;

namespace DmccCuedTaskSwitching
{
	/// <summary>
	/// The first round's remedial task, the same as the second's; the runner runs it only right
	/// after a failed practice.
	/// </summary>
	public class DmccCuedTaskSwitchingRemedialTask : DmccCuedTaskSwitchingRemedial2Task { }

	/// <summary>
	/// Marked as a practice task, but it only adds a log line to the base evaluation.
	/// </summary>
	public class DmccCuedTaskSwitchingTaskOnlyTask : DmccCuedTaskSwitchingTask, IPracticeTask
	{
		protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
		{
			Debug.Log("Task Only");
			return base.EvaluateTrial(trial, trialOutput);
		}
	}
}
