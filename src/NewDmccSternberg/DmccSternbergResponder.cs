/*
 * Response collection for a trial. Time-outs are always allowed, with the limit taken from the
 * config's timing, or 15 seconds when no config is set. After startup the responder tells the
 * response view it has finished. ConstructOutput reads times from the view and marks timed-out
 * trials.
 */
using TaskPattern;
using BGC.Utility;
using EFMat;

namespace NewDmccSternberg
{
public class DmccSternbergResponder : GeneralTaskResponder
{
	DmccSternbergResponderConfig _config {
		get { return Config as DmccSternbergResponderConfig; }
	}

	protected override bool CanTimeout() {
		return true;
	}

	protected override float TimeoutDurationInSeconds() {
		if (_config == null) {
			return 15f;
		}
		return _config.timingConfig.trialTimeoutTime;
	}

	protected override void DoFinishBegin() {
		base.DoFinishBegin();
		(TaskView as GeneralTaskResponseView)?.ResponderFinishedStartup();
	}

	// Extend the base responder output collector
	protected override ITaskResponderOutput ConstructOutput(ITaskView sender) {
		// The sender must implement IDmccSternbergResponderSource, as DmccSternbergResponseView
		// does; otherwise source is null.
		IDmccSternbergResponderSource source = sender as IDmccSternbergResponderSource;  // Taken care if in the extension of that interface by the view.

		// responseTime is -1 on a time-out, ignoring whatever time the view last stored, while
		// responseStartTime is always read.
		return new DmccSternbergResponderOutput
		{
			startTime = _startTime,
			responseTime = _noResponseTimeout ? -1d : source.GetResponseTime(),
			responseStartTime = source.GetResponseStartTime(),
			elapsedTime = _elapsedTime,
			timedOut = _noResponseTimeout
		};
	}
}



} // end namespace NewDmccSternberg
