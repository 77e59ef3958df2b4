/*
 * Ends each response window after the configured trial timeout. It records the start time, the
 * elapsed time and whether the window timed out.
 */
using TaskPattern;

namespace MuriHub
{
    
  public class MuriHubResponder : GeneralTaskResponder
  {
    private MuriHubResponderConfig _config => Config as MuriHubResponderConfig;

    protected override bool CanTimeout()
    {
      return true;
    }

    protected override float TimeoutDurationInSeconds()
    {
      // Without a responder config, the timeout falls back to 15 seconds rather than the timing
      // config's default of 10.
      if (_config == null) { return 15f; }
      return _config.timingConfig.trialTimoutTime;
    }

    protected override void DoFinishBegin()
    {
      base.DoFinishBegin();
      (TaskView as GeneralTaskResponseView)?.ResponderFinishedStartup();
    }

    protected override ITaskResponderOutput ConstructOutput(ITaskView sender)
    {
      return new MuriHubResponderOutput
      {
        startTime = _startTime,
        elapsedTime = _elapsedTime,
        timedOut = _noResponseTimeout,
      };
    }
  }

}
