/*
 * Mock trial tutorial activity for the fluency task, which wraps the mock trial view in its
 * tutorial view and sets it to run without user input.
 */
using EFMat;

namespace EFMatFluency
{
    public class EFMatFluencyMockTrialTutorialActivity : MockTrialActivity
    {
        protected override void CreateView() {
            if (View == null) {
                View = new EFMatFluencyMockTrialTutorialActivityView ().SetMockTrialView (MockTrialView ());
            }
        }
        
        /// <summary>
        /// Sequences continue on their own and no tap is awaited; only the info view settings come
        /// from the activity's config.
        /// </summary>
        protected override void SetViewConfig()
        {
            View.SetConfig(new MockTrialActivityViewConfig
            {
                autoContinueAfterSequences = true,
                waitForUserToContinue = false,
                infoViewConfig = _config.infoViewConfig
            });
        }
    }
}
