/*
 * Builds the tutorial trial from five sequences: the stimulus, a ShowImage event, the response
 * buttons, a TutorialStop event and a lone EndStep. The response step has no deadline and is set
 * to continue automatically on timeout. Unlike the other controllers, the response sequence does
 * not wait for awaitUserReady, so the buttons are not held back by the stimulus timing.
 */
using System;
using System.Collections.Generic;
using CoreSequence;

namespace Chegss
{
    public class ChegssTutorialTrialSequenceController : GeneralTutorialSequenceController
    {
        private GetResponseStep<string> getResponseStep;
        private ChegssTaskTrialConfig _config => (ChegssTaskTrialConfig) trialConfig;

        public ChegssTutorialTrialSequenceController(Guid contextId) : base(contextId)
        {
        }
        
        protected override List<ITrialSequence> BuildSequences()
        {
            var awaitUserReady = new EmptyStep();
            // -1 is the same no-deadline value the main controller uses when responseTimeOutTime
            // is not positive.
            getResponseStep = new GetResponseStep<string>("Response", -1, autoContinueOnTimeout:true);

            // There is no ITI here. Stim shows at once and stays for duration plus
            // stimDelayDuration before the WhenAny wait, then hides and waits for the response.
            var showStimulusSequence = (new SimpleSequence("showStim"))
                .AddEventHandler(stimulusView)
                .AddShow("Stim")
                .AddWaitSeconds(_config.itemConfig.trialConfig.stimulus.duration + _config.timingConfig.stimDelayDuration)
                .AddStep(awaitUserReady)
                .AddStep(new WhenAnyStep(BasicWaitStep.FromSeconds(_config.itemConfig.trialConfig.stimulus.duration), new WaitUntilFinishedStep(getResponseStep)))
                .AddHide("Stim")
                .AddWaitFor(getResponseStep);

            var hideStimulusSequence = (new SimpleSequence("hideStim"))
                .AddEventHandler(stimulusView)
                .AddShow("TutorialStop");
                
            var getResponseSequence = (new SimpleSequence("showResponseButtons"))
                .AddEventHandler(responseView)
                .AddShow("Resp")
                .AddStep(getResponseStep)
                .AddHide("Resp");

            var endStep = (new SimpleSequence("endTrial"))
                .AddStep(new EndStep());
            
            var showImageSequence = (new SimpleSequence("showImage"))
                .AddEventHandler(stimulusView)
                .AddShow("ShowImage");
            
            // The ShowImage and TutorialStop sequences each consist of a single show event on the
            // stimulus view.
            return new List<ITrialSequence>() { showStimulusSequence, showImageSequence, getResponseSequence, hideStimulusSequence, endStep };
        }

        protected override ITrialSequenceOutput ConstructOutput()
        {
            // Valid only after BuildSequences has assigned getResponseStep.
            return new SimpleResponseTrialSequenceOutput<string>()
            {
                Response = getResponseStep.GetResult(),
            };
        }
    }
}
