/*
 * An answer is correct when the response view's colour string for the chosen value equals the
 * trial's correctColor, ignoring case; a null string on either side throws.
 */
using UnityEngine;
using TaskPattern;

namespace DmccStroop
{
    public class DmccStroopTrialEvaluator : ITrialEvaluator
    {
        public bool Evaluate(DmccStroopDatasetItem trialConfig, DmccStroopResponseView respView, int selectedValue)
        {
            return (trialConfig.correctColor.ToLower() == respView.GetResponseColorString(selectedValue).ToLower());
        }
    }
}
