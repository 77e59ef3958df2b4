/*
 * Builds the scored trial from two sequences. The stimulus sequence runs the intertrial interval,
 * the background noise, the spoken word and the images. The response sequence is released by the
 * EmptyStep awaitUserReady. Both share one GetResponseStep, whose result becomes the trial output.
 */
using System.Collections.Generic;
using CoreSequence;
using EFMat;
using UnityEngine;

namespace Chegss
{
    public class ChegssTrialSequenceController : GeneralTrialSequenceController
    {
        private GetResponseStep<string> getResponseStep;
        private ChegssTaskTrialConfig _config => (ChegssTaskTrialConfig) trialConfig;
        
        protected override List<ITrialSequence> BuildSequences()
        {
            var awaitUserReady = new EmptyStep();
            // Seconds become milliseconds: 8 s gives 8000, and zero or less gives -1. The deadline
            // comes from the item's timingConfig, while the waits below read the trial config's
            // timingConfig.
            getResponseStep = new GetResponseStep<string>("Response", _config.itemConfig.timingConfig.responseTimeOutTime > 0 ? Mathf.RoundToInt(_config.itemConfig.timingConfig.responseTimeOutTime * 1000) : -1);

            // Example with itiDuration 1, stimDelayDuration 0.5 and duration 2: noise starts at 1
            // s, the word at 1.5 s, and images and response buttons at 3.5 s. Because AddWaitFor
            // follows the WhenAny step, Stim, Noise and Word are hidden only once a response
            // arrives or the response step times out.
            var showStimulusSequence = (new SimpleSequence("stim"))
                .AddEventHandler(stimulusView)
                .AddShow("ITI", null)
                .AddWaitSeconds(_config.timingConfig.itiDuration)
                .AddHide("ITI")
                .AddShow("Noise", null) // Noise in background
                .AddShow("Stim", null) // Pause before the word is shown
                .AddWaitSeconds(_config.timingConfig.stimDelayDuration)
                .AddShow("Word", null) // Start Playing 
                .AddWaitSeconds(_config.itemConfig.trialConfig.stimulus.duration) // Masker Starts
                .AddShow("Image", null)
                .AddStep(awaitUserReady)
                .AddStep(new WhenAnyStep(BasicWaitStep.FromSeconds(_config.itemConfig.trialConfig.stimulus.duration), new WaitUntilFinishedStep(getResponseStep)))
                .AddWaitFor(getResponseStep)
                .AddHide("Stim") 
                .AddHide("Noise")
                .AddHide("Word");
            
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
            return new SimpleResponseTrialSequenceOutput<string>()
            { 
                Response = getResponseStep.GetResult(),
            };
        }
        
    }
    
}
