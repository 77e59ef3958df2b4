/*
 * Supplies the rule-switch mock-trial tutorial activity, creating it only on the first call and
 * reusing it afterwards.
 */
using EFMat;

namespace EFMatRuleSwitch
{
    public class EFMatRuleSwitchMockTrialActivityProvider : MockTrialActivityProvider
    {
        protected override void CreateActivity()
        {
            if (Activity == null)
            {
                Activity = new EFMatRuleSwitchMockTrialTutorialActivity();
            }
        }
    }
}
