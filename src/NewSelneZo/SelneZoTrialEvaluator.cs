/*
 * Scores a response as correct only when the selected index equals the trial's correct field, e.g.
 * 2 against 2.
 */
using TaskPattern;
using UnityEngine.Assertions;

namespace NewSelneZo {
    public class SelneZoTrialEvaluator : ITrialEvaluator {
        public bool Evaluate(SelneZoDatasetItem trialConfig, int selectedIndex) {
            return selectedIndex == trialConfig.correct;
        }
    }
}
