
/*
 * Responder settings for Back2, adding the task's timing configuration.
 */
namespace NewBack2 {
public class Back2ResponderConfig : TaskPattern.GeneralTaskResponderConfig {
  public Back2TimingConfig timingConfig;
}
}
