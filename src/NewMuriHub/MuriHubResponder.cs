/*
 * Sets response timing for a trial. The timeout is always enabled, and its length comes from the
 * responder config's trialTimoutTime, or 15 seconds when the config is not a
 * MuriHubResponderConfig. The output records start time, elapsed time and whether the timeout
 * fired.
 */
using TaskPattern;
using CoreTP;
using UnityEngine;

namespace NewMuriHub
{
public class MuriHubResponder: GeneralTaskResponder
{
    private MuriHubResponderConfig _config => Config as MuriHubResponderConfig;
    protected override bool CanTimeout() {
        return true;
    }
    protected override float TimeoutDurationInSeconds() {
        if(_config == null)
            return 15f;
        return _config.timingConfig.trialTimoutTime;
    }


    protected override void DoFinishBegin() {
        base.DoFinishBegin();

        (TaskView as GeneralTaskResponseView)?.ResponderFinishedStartup();
    }

    protected override ITaskResponderOutput ConstructOutput( ITaskView sender ) {
        return new MuriHubResponderOutput() {
            startTime = _startTime,
            elapsedTime = _elapsedTime,
            timedOut = _noResponseTimeout
        };
    }
}
}
