/*
 * Builds the responder output for a Back2 trial from the responding view and the base responder's
 * timing state, and signals the response view once startup finishes.
 */
using UnityEngine;

namespace NewBack2 {
public class Back2Responder : TaskPattern.GeneralTaskResponder {
  private Back2ResponderConfig _config => Config as Back2ResponderConfig;

  protected override bool CanTimeout() { return false; }

  protected override void DoFinishBegin() {
    base.DoFinishBegin();
    (TaskView as TaskPattern.GeneralTaskResponseView)?.ResponderFinishedStartup();
  }

  protected override TaskPattern.ITaskResponderOutput
  ConstructOutput(TaskPattern.ITaskView sender) {
    IBack2ResponderSource responderSource = sender as IBack2ResponderSource;
    // A no-response timeout records -1 instead of the response time; the sender must implement
    // IBack2ResponderSource, because it is read in either case.
    return new Back2ResponderOutput {
        startTime = _startTime,
        responseTime = _noResponseTimeout ? -1 : responderSource.GetResponseTime(),
        responseStartTime = responderSource.GetResponseStartTime(),
        elapsedTime = _elapsedTime,
        timedOut = _noResponseTimeout
    };
  }
}
}
