/*
 * Scene references for the rule-switch mock trial view, including the stimulus set supplying its
 * sprites and colors.
 */
using EFMat;

namespace EFMatRuleSwitch
{
    public class EFMatRuleSwitchMockTrialViewElements : EFMatMockTrialViewElements
    {
        public EFMatRuleSwitchStimulusViewElements stimulusViewElements;
        public EFMatRuleSwitchResponseViewElements responseViewElements;
        public EFMatCongruencyStimulusSet stimulusSet;
    }
}
