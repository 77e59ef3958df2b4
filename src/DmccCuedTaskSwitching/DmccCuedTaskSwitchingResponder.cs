using TaskPattern;

namespace DmccCuedTaskSwitching
{
	/// <summary>
	/// Holds the task's timing config in the base's timing field.
	/// </summary>
	public class DmccCuedTaskSwitchingResponderConfig : GeneralTaskResponderConfig { }

	/// <summary>
	/// When the answer window opened and when the answer came (Epoch times; -1 on a timeout).
	/// </summary>
	public class DmccCuedTaskSwitchingResponderOutput : GeneralTaskResponderOutput
	{
		public double responseStartTime;
		public double responseTime;
		public bool timedOut;
	}

	/// <summary>
	/// Waits for the response view's answer. It begins with the trial, while the answer window
	/// opens with the probe, so it times out trialTimeoutTime after the cue and the delay.
	/// </summary>
	public class DmccCuedTaskSwitchingResponder : GeneralTaskResponder
	{
		protected override bool CanTimeout()
		{
			return true;
		}

		protected override float TimeoutDurationInSeconds()
		{
			var timing = Config.timingConfig as DmccCuedTaskSwitchingTimingConfig;
			return timing.cueDuration + timing.delayDuration + timing.trialTimeoutTime;
		}

		protected override ITaskResponderOutput ConstructOutput(ITaskView sender)
		{
			var source = sender as IDmccCuedTaskSwitchingResponderSource;
			var output = ConstructBaseOutput<DmccCuedTaskSwitchingResponderOutput>(sender);
			output.responseStartTime = source.GetResponseStartTime();
			output.responseTime = _noResponseTimeout ? -1 : source.GetResponseTime();
			output.timedOut = _noResponseTimeout;
			return output;
		}
	}
}
