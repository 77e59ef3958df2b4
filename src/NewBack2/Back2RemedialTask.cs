/*
 * Remedial variant of the Back2 task that logs each trial and otherwise evaluates it as the base
 * task does.
 */
using UnityEngine;

namespace NewBack2 {
public class Back2RemedialTask : Back2Task, TaskPattern.IRemedialTask {
  protected virtual bool FailedPractice() { return false; }

  protected override TaskPattern.ITaskTrialResult EvaluateTrial(
      TaskPattern.ITaskTrial trial, TaskPattern.ITaskTrialOutput trialOutput) {
    Debug.Log($"Remedial");
    return base.EvaluateTrial(trial, trialOutput);
  }
}
}
