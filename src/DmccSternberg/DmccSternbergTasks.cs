/*
 * Defines the practice, remedial and task-only variants of the Sternberg task. Each one evaluates
 * trials through the shared base task and logs which variant ran. The practice task raises its
 * error counter on every evaluated trial and builds its task output from FailedPractice, which
 * reads that counter. The remedial variant's FailedPractice returns false.
 */
using UnityEngine;
using TP = TaskPattern;


namespace DmccSternberg
{
	public class DmccSternbergPracticeTask : DmccSternbergTask, TP.IPracticeTask, TP.IAbortablePracticeTask
	{
		protected int practiceErrors;

		
		protected override TP.ITaskTrialResult EvaluateTrial(TP.ITaskTrial trial, TP.ITaskTrialOutput trialOutput)
		{
			// The base result is passed on unchanged; only the counter differs.
			DmccSternbergTaskTrialResult result = base.EvaluateTrial(trial, trialOutput) as DmccSternbergTaskTrialResult;

			Debug.Log("Practice");
			practiceErrors++;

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


		public override TP.ITaskOutput TaskOutput()
		{
			return new EFMat.EFMatTaskOutput() { failedPractice = FailedPractice() };
		}
	}


	public class DmccSternbergRemedialTask : DmccSternbergTask, TP.IRemedialTask
	{
		protected virtual bool FailedPractice()
		{
			return false;
		}


		protected override TP.ITaskTrialResult EvaluateTrial(TP.ITaskTrial trial, TP.ITaskTrialOutput trialOutput)
		{
			Debug.Log("Remedial");
			return base.EvaluateTrial(trial, trialOutput);
		}
	}


	public class DmccSternbergTaskOnlyTask : DmccSternbergTask, TP.IPracticeTask
	{
		protected int practiceErrors;

		protected override TP.ITaskTrialResult EvaluateTrial(TP.ITaskTrial trial, TP.ITaskTrialOutput trialOutput)
		{
			Debug.Log("Task Only");
			return base.EvaluateTrial(trial, trialOutput);
		}
	}
}
