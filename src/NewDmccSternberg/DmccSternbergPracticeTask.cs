/*
 * Practice variant of the task. Each evaluated trial runs the base evaluation, logs a marker and
 * increments practiceErrors whatever the result. TaskOutput reports FailedPractice as
 * failedPractice on a new EFMatTaskOutput.
 */
using UnityEngine;
using TaskPattern;
using LogicBlock;
using EFMat;
using NewMuri.Core;

namespace NewDmccSternberg
{
public class DmccSternbergPracticeTask : DmccSternbergTask, IPracticeTask, IAbortablePracticeTask
{
	protected int practiceErrors = 0;

	protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput) {
		DmccSternbergTaskTrialResult result = base.EvaluateTrial(trial, trialOutput) as DmccSternbergTaskTrialResult;
		UnityEngine.Debug.Log("Practice");
		practiceErrors++;

		return result;
	}

	protected int PracticeMissCount() {
		return practiceErrors;
	}

	protected virtual bool FailedPractice() {
		return PracticeMissCount() >= 0;
	}
	
	/// <summary>
	/// Built fresh on each call, so it reflects the count at that moment.
	/// </summary>
	public override ITaskOutput TaskOutput() {
		return new EFMatTaskOutput
		{
			failedPractice = FailedPractice()
		};
	}
}

} // end namespace
