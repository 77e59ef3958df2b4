/*
 * Marks a response correct exactly when the selected index equals the trial's correct value.
 */
using UnityEngine;
using TaskPattern;

namespace DmccAxCpt
{
    public class DmccAxCptTrialEvaluator : TaskPattern.ITrialEvaluator
    {
        public bool Evaluate(DmccAxCptDatasetItem trialConfig, int selectedIndex)
        {
            return (selectedIndex == trialConfig.correct);
        }
    }
}
