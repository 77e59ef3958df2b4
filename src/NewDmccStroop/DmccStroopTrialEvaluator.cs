/*
 * Scores a response as correct when the expected colour matches the colour string for the selected
 * value, ignoring letter case, so "Red" and "RED" match.
 */
namespace NewDmccStroop
{
    public class DmccStroopTrialEvaluator : TaskPattern.ITrialEvaluator
    {
        public bool Evaluate(DmccStroopDatasetItem trialConfig, DmccStroopResponseView respView, int selectedValue)
        {
            return trialConfig.correctColor.ToLower() == respView.GetResponseColorString(selectedValue).ToLower();
        }
    }
}
