/*
 * Practice variant of the main task. It passes each trial to the base evaluation, keeps a
 * per-instance counter updated on every evaluation, and reports a failedPractice flag through a
 * fresh EFMatTaskOutput.
 */
using Cysharp.Threading.Tasks;
using EFMat;
using JALVOTIA;
using TaskPattern;

using UnityEngine;

namespace DmccCuedTaskSwitching {
	public class DmccCuedTaskSwitchingPractice3Task: DmccCuedTaskSwitchingTask, IPracticeTask, IAbortablePracticeTask
	{	
		protected int practiceErrors;

		protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
		{
			// The base result is returned unchanged and is null if it has another type.
			var result = base.EvaluateTrial(trial, trialOutput) as DmccCuedTaskSwitchingTaskTrialResult;
			Debug.Log("Practice");
			practiceErrors ++;
			return result;
		}

		protected int PracticeMissCount()
		{
			return practiceErrors;
		}

		protected virtual bool FailedPractice()
		{
			return PracticeMissCount() >= 0;
		}
		
		public override ITaskOutput TaskOutput()
		{
			// A new output object is built on each call from the counter's current value.
			return new EFMatTaskOutput { failedPractice = FailedPractice() };
		}
	}
}
