/*
 * Marks a trial correct when the chosen button index equals the item's correct index, for example
 * 1 against correct = 1.
 */
namespace DmccSternberg
{
	public class DmccSternbergTrialEvaluator : TaskPattern.ITrialEvaluator
	{
		public bool Evaluate(DmccSternbergDatasetItem trialConfig, int selectedIndex)
		{
			return selectedIndex == trialConfig.correct;
		}
	}
}
