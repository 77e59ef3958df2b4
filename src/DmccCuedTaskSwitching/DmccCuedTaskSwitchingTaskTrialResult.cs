using TaskPattern;

namespace DmccCuedTaskSwitching
{
	/// <summary>
	/// One trial's record: when it began (after its inter-trial interval), when the answer window
	/// opened and when the answer came (Epoch times), and the button answered, 0 on a timeout.
	/// </summary>
	public partial class DmccCuedTaskSwitchingTaskTrialResult : GeneralTaskTrialResult
	{
		public double presentationTime;
		public double responseStartTime;
		public double responseTime;
		public int response;
	}
}
