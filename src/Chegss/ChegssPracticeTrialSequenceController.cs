/*
 * Builds the practice trial as two sequences: one plays the intertrial interval and stimulus on
 * the stimulus view, the other shows the response view. The EmptyStep awaitUserReady links them,
 * because the response sequence waits until the stimulus sequence passes it. The response step has
 * no timeout.
 */
using System.Collections.Generic;
using CoreSequence;
using EFMat;

namespace Chegss
{
    public class ChegssPracticeTrialSequenceController : GeneralTrialSequenceController
    {
        private GetResponseStep<string> getResponseStep;
        private ChegssTaskTrialConfig _config => (ChegssTaskTrialConfig) trialConfig;
        
        protected override List<ITrialSequence> BuildSequences()
        {
            var awaitUserReady = new EmptyStep();
            getResponseStep = new GetResponseStep<string>("Response", -1);

            // Example with itiDuration 1, duration 2 and stimDelayDuration 0.5: ITI runs for 1 s,
            // then Stim shows for 2.5 s before responses open. Stim then hides after another 2 s
            // or at the response, whichever comes first. Unlike the main flow, no Noise, Word or
            // Image events are shown.
            var showStimulusSequence = (new SimpleSequence("stim"))
                .AddEventHandler(stimulusView)
                .AddShow("ITI", null)
                .AddWaitSeconds(_config.timingConfig.itiDuration)
                .AddHide("ITI")
                .AddShow("Stim", null) // Pause before the word is shown
                .AddWaitSeconds(_config.itemConfig.trialConfig.stimulus.duration + _config.timingConfig.stimDelayDuration)
                .AddStep(awaitUserReady)
                .AddStep(new WhenAnyStep(BasicWaitStep.FromSeconds(_config.itemConfig.trialConfig.stimulus.duration), new WaitUntilFinishedStep(getResponseStep)))
                .AddHide("Stim")
                .AddWaitFor(getResponseStep);
            
            var getResponseSequence = (new SimpleSequence("resp"))
                .AddEventHandler(responseView)
                .AddWaitFor(awaitUserReady)
                .AddShow("Resp")
                .AddStep(getResponseStep)
                .AddHide("Resp");
            
            return new List<ITrialSequence>() { showStimulusSequence, getResponseSequence };
        }

        protected override ITrialSequenceOutput ConstructOutput()
        {
            // getResponseStep is assigned in BuildSequences, so this is valid only after that has
            // run.
            return new SimpleResponseTrialSequenceOutput<string>()
            {
                Response = getResponseStep.GetResult(),
            };
        }
    }
}
