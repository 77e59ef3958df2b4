/*
 * Practice variant of the Back2 task: it evaluates trials as the base task does, logs each one,
 * counts evaluated trials in practiceErrors, and reports the FailedPractice result as
 * failedPractice in its task output.
 */
using UnityEngine;
using EFMat;

namespace NewBack2 {
public class Back2PracticeTask : Back2Task, TaskPattern.IPracticeTask, TaskPattern.IAbortablePracticeTask {
  protected int practiceErrors;

  protected override TaskPattern.ITaskTrialResult EvaluateTrial(
      TaskPattern.ITaskTrial trial, TaskPattern.ITaskTrialOutput trialOutput) {
    Back2TaskTrialResult retVal = base.EvaluateTrial(trial, trialOutput) as Back2TaskTrialResult;
    Debug.Log($"Practice");
    practiceErrors++;
    return retVal;
  }

  protected int PracticeMissCount() { return practiceErrors; }

  protected virtual bool FailedPractice() { return PracticeMissCount() >= 0; }

  public override TaskPattern.ITaskOutput TaskOutput() {
    return new EFMatTaskOutput {failedPractice = FailedPractice()};
  }
}
}
