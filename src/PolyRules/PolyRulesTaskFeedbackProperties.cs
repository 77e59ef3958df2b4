/*
 * Carries what the feedback step needs after a trial: the timing config, whether the answer was
 * correct and whether the trial timed out. All three are set once in the constructor and are
 * read-only afterwards.
 */
using BGC.Utility;
using TaskPattern;
using UnityEngine;
using UnityEngine.UI;

namespace PolyRules {
    public class PolyRulesTaskFeedbackProperties : TaskPattern.ITaskTrialFeedbackProperties {
        public PolyRulesTaskTimingConfig TimingConfig { get; private set; }
        public bool IsCorrect { get; private set; }
        public bool TimedOut { get; private set; }

        public PolyRulesTaskFeedbackProperties(PolyRulesTaskTimingConfig timingConfig, bool isCorrect, bool timedOut) {
            TimingConfig = timingConfig;
            IsCorrect = isCorrect;
            TimedOut = timedOut;
        }
    }
}
