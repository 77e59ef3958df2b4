/*
 * Feedback data for one trial: whether the answer was correct or timed out, plus the timing
 * config.
 */
using TaskPattern;

namespace NewSelneZo {
    public class SelneZoFeedbackProperties : ITaskTrialFeedbackProperties {
        public bool isCorrect;
        public bool isTimeout;
        public SelneZoTimingConfig timingConfig;
    }
}
