/*
 * Mock-trial tutorial activity that builds its PASAT tutorial view once, wiring in the mock trial
 * view, and configures it to run its sequences and continue by itself.
 */
using UnityEngine;
using EFMat;
using TaskPattern;
using BGC.Core;

namespace EFMatPasat
{
    public class EFMatPasatMockTrialTutorialActivity : MockTrialActivity
    {
        protected override void CreateView()
        {
            if (View == null)
            {
                View = new EFMatPasatMockTrialTutorialActivityView().SetMockTrialView(MockTrialView());
            }
        }
        protected override void SetViewConfig()
        {
            // Only infoViewConfig is taken from this activity's own config; the two flags are
            // fixed so the tutorial never waits for the user.
            View.SetConfig(new MockTrialActivityViewConfig{ autoContinueAfterSequences = true, waitForUserToContinue = false, infoViewConfig = _config.infoViewConfig });
        }
    }
}
