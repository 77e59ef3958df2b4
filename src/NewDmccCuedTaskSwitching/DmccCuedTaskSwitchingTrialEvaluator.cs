/*
 * Scores a trial as correct exactly when the selected index equals the item's correct value, which
 * comes from the JSON correctResponse field.
 */
using LightJson;
using TaskPattern;

namespace NewDmccCuedTaskSwitching
{
    public class DmccCuedTaskSwitchingTrialEvaluator : ITrialEvaluator
    {
        public bool Evaluate(DmccCuedTaskSwitchingDatasetItem trialConfig, int selectedIndex)
        { 
            return selectedIndex == trialConfig.correct; 
        }
    }
}
