/*
 * Makes every response window time out, using the trial timeout from the config's timing settings,
 * or 15 seconds when no PolyRulesTaskResponderConfig is set.
 */
using TaskPattern;

namespace PolyRules {
    public class PolyRulesTaskResponder: GeneralTaskResponder {
        
        private PolyRulesTaskResponderConfig _config => Config as PolyRulesTaskResponderConfig;
        
        protected override bool CanTimeout() {
            return true;
        }

        protected override float TimeoutDurationInSeconds() {
            return _config?.timingConfig.trialTimeoutTime ?? 15f;
        }
    }

    public class PolyRulesTaskResponderConfig: GeneralTaskResponderConfig { }
}
