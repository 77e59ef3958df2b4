/*
 * Remedial variant that logs a marker and returns the base evaluation unchanged; its
 * FailedPractice returns false.
 */
using TaskPattern;
using LogicBlock;
using UnityEngine;
using EFMat;

namespace NewDmccSternberg
{
public class DmccSternbergRemedialTask : DmccSternbergTask, IRemedialTask
{
	protected virtual bool FailedPractice() {
		return false;
	}

	protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput) {
		UnityEngine.Debug.Log("Remedial");
		return base.EvaluateTrial(trial, trialOutput);
	}
}

} // emd namespace
