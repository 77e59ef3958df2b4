/*
 * Marks a response as correct when the selected index equals the item's correct field. For
 * example, correct 1 and selection 1 gives true.
 */
using TaskPattern;
using UnityEngine;

namespace DalbeVia
{

    public class DalbeViaTrialEvaluator: ITrialEvaluator
    {
        public bool Evaluate(DalbeViaDatasetItem trialConfig, int selectedIndex)
        {
            return selectedIndex == trialConfig.correct;
        }
    }
}
