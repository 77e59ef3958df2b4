using Cysharp.Threading.Tasks;
using JALVOTIA;
using TaskPattern;

using UnityEngine;

namespace DmccCuedTaskSwitching {
	/// <summary>
	/// Remedial variant of the main task. It logs each evaluation and leaves scoring to the base
	/// task, and its FailedPractice always returns false.
	/// </summary>
	public class DmccCuedTaskSwitchingRemedial2Task: DmccCuedTaskSwitchingTask, IRemedialTask 
	{	
		protected virtual bool FailedPractice()
		{
			return false;
		}
		
		protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
		{
			Debug.Log("Remedial");
			return base.EvaluateTrial(trial, trialOutput);
		}
	}
}
