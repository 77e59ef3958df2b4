
/*
 * Per-trial responder data: whether the trial timed out, the response time and the response start
 * time.
 */
namespace NewBack2 {
public class Back2ResponderOutput : TaskPattern.GeneralTaskResponderOutput {
  public bool timedOut;
  public double responseTime;
  public double responseStartTime;
}
}
