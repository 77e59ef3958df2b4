/*
 * Back2 task variant built by Back2TaskOnlyTaskBuilder; it logs each trial and otherwise evaluates
 * it as the base task does.
 */
using UnityEngine;

namespace NewBack2 {
public class Back2TaskOnlyTask : Back2Task, TaskPattern.IPracticeTask {
  protected int practiceErrors;

  protected override TaskPattern.ITaskTrialResult EvaluateTrial(
      TaskPattern.ITaskTrial trial, TaskPattern.ITaskTrialOutput trialOutput) {
    Debug.Log($"Task Only");
    return base.EvaluateTrial(trial, trialOutput);
  }
}
}
