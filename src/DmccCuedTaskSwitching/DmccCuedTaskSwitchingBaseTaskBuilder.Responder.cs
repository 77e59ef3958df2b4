using TaskPattern;

namespace DmccCuedTaskSwitching
{
	/// <summary>
	/// The trial runs on the responder, which waits for the response view's answer.
	/// </summary>
	public partial class DmccCuedTaskSwitchingBaseTaskBuilder
	{
		protected override GeneralTaskResponder UseResponder()
		{
			return new DmccCuedTaskSwitchingResponder();
		}

		protected override GeneralTaskResponderConfig UseResponderConfig(ITaskTimingConfig timingConfig = null)
		{
			return new DmccCuedTaskSwitchingResponderConfig { timingConfig = timingConfig as DmccCuedTaskSwitchingTimingConfig };
		}
	}
}
