/*
 * Config for the rule-switch mock trial; mockTrialType selects the layout ShowDefaultTrial draws.
 */
using EFMat;

namespace EFMatRuleSwitch
{
    public class EFMatRuleSwitchMockTrialViewConfig : EFMatMockTrialViewConfig
    {
        public enum MockTrialType
        {
            Shapes,
            Colors,
            Mixed
        }

        public MockTrialType mockTrialType;
    }
}
