/*
 * Scores a trial correct only when the selected index equals its correct index.
 */
using TaskPattern;
using UnityEngine;

namespace SelneZo {
    public class SelneZoTrialEvaluator : ITrialEvaluator {
        public bool Evaluate(SelneZoDatasetItem trialConfig, int selectedIndex) {
            return selectedIndex == trialConfig.correct;
        }
    }
}
