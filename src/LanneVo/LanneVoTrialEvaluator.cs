/*
 * Scores a trial as correct when the chosen number equals the item's correct value: 2 against 2 is
 * true, 0 against 2 is false.
 */
using TaskPattern;
using UnityEngine;

namespace LanneVo
{
    public class LanneVoTrialEvaluator : ITrialEvaluator
    {
        public bool Evaluate(LanneVoDatasetItem trialConfig, int selectedIndex)
        {
            return selectedIndex == trialConfig.correct; 
        }


    }
}
