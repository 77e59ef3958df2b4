using JALVOTIA.Core;

namespace DmccCuedTaskSwitching
{
	/// <summary>
	/// The answer buttons' opacities, open and closed, and their keys.
	/// </summary>
	public partial class DmccCuedTaskSwitchingTaskConfig
	{
		public double enabledResponseButtonOpacity;
		public double disabledResponseButtonOpacity;
		public NewGeneralTaskResponseKeyboardInputConfig KeyboardConfig { get; set; }
	}
}
