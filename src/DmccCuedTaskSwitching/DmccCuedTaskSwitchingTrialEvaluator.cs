using TaskPattern;

namespace DmccCuedTaskSwitching {
	/// <summary>
	/// Counts a response as correct only when the selected index equals the trial's correct value;
	/// for example, correct 2 with selection 1 gives false.
	/// </summary>
	public class DmccCuedTaskSwitchingTrialEvaluator: ITrialEvaluator
	{
		public bool Evaluate(DmccCuedTaskSwitchingDatasetItem trialConfig, int selectedIndex)
		{
			return selectedIndex == trialConfig.correct;
		}
		
	}
}
