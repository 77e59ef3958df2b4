/*
 * Supplies the fluency tutorial activity for mock trials, creating it only when none exists.
 */
using EFMat;

namespace EFMatFluency
{
    public class EFMatFluencyMockTrialActivityProivder : MockTrialActivityProvider
    {
        protected override void CreateActivity() {
            if (Activity == null) {
                Activity = new EFMatFluencyMockTrialTutorialActivity ();
            }
        }
    }
}
