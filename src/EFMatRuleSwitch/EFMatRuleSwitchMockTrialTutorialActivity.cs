/*
 * Builds the rule-switch mock-trial tutorial, whose view wraps the shared mock trial view.
 */
using EFMat;

namespace EFMatRuleSwitch
{
    public class EFMatRuleSwitchMockTrialTutorialActivity : MockTrialActivity
    {
        protected override void CreateView()
        {
            if (View == null)
            {
                View = (new EFMatRuleSwitchMockTrialTutorialActivityView()).SetMockTrialView(MockTrialView());
            }
        }

        protected override void SetViewConfig()
        {
            // Sequences advance by themselves, without a user tap; only the info view config comes
            // from the activity config.
            View.SetConfig(new MockTrialActivityViewConfig
            {
                autoContinueAfterSequences = true,
                waitForUserToContinue = false,
                infoViewConfig = _config.infoViewConfig
            });
        }
    }
}
