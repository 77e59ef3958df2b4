/*
 * Task-only variant built by DmccSternbergTaskOnlyTaskBuilder; each evaluation logs a marker and
 * returns the base result unchanged.
 */
using UnityEngine;
using TaskPattern;
using LogicBlock;
using EFMat;
using NewMuri.Core;

namespace NewDmccSternberg
{
public class DmccSternbergTaskOnlyTask : DmccSternbergTask, IPracticeTask
{
	protected int practiceErrors = 0;

	protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput) {
		UnityEngine.Debug.Log("Task Only");

		return base.EvaluateTrial(trial, trialOutput);
	}
}

} // end namespace
