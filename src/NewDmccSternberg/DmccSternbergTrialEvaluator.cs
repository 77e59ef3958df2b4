/*
 * Marks a trial correct when the chosen index equals the item's correct value; for example,
 * correct 1 with index 1 gives true and index 0 gives false.
 */
using TaskPattern;
using NewMuri;

namespace NewDmccSternberg
{
public class DmccSternbergTrialEvaluator : ITrialEvaluator 
{
	public bool Evaluate(DmccSternbergDatasetItem trialConfig, int selectedIndex) {
		return selectedIndex == trialConfig.correct;
	}
}

} // end namespace
