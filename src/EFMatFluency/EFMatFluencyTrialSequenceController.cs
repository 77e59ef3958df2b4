/*
 * Builds the two parallel sequences of a timed fluency trial and packages the keypad response as
 * the trial output.
 */
using System.Collections.Generic;
using UnityEngine;
using CoreSequence;

namespace EFMatFluency
{
    public class EFMatFluencyTrialSequenceController : GeneralTrialSequenceController
    {
        private EFMatFluencyTrialConfig _config => (EFMatFluencyTrialConfig)trialConfig;
        private GetResponseStep<int> getResponseStep;

        protected override List<ITrialSequence> BuildSequences()
        {
            // create some steps
            EmptyStep emptyStep = new EmptyStep();
            // The response step's limit is ResponseTime seconds converted to whole milliseconds.
            // For example, 5 becomes 5000.
            getResponseStep = new GetResponseStep<int>(
                "Response", 
                Mathf.RoundToInt(_config.timingConfig.ResponseTime * 1000f), 
                false, 
                0, 
                false
            );

            // Waits StimPrepDuration, shows the problem, then runs emptyStep to release the
            // response sequence. It hides the problem when the response arrives or after
            // CueDuration, whichever comes first.
            SimpleSequence Stim = new SimpleSequence("stim")
                .AddEventHandler(stimulusView)
                .AddWaitSeconds(_config.timingConfig.StimPrepDuration)
                .AddShow("stim")
                .AddStep(emptyStep)
                .AddWaitForWithTimeOutSeconds(getResponseStep, _config.timingConfig.CueDuration)
                .AddHide("stim");

            // The keypad is shown only after emptyStep has run, so it appears once the problem is
            // on screen. It is hidden when the response step ends.
            SimpleSequence Resp = new SimpleSequence("resp")
                .AddEventHandler(responseView)
                .AddWaitFor(emptyStep)
                .AddShow("resp")
                .AddStep(getResponseStep)
                .AddHide("resp");

            return new List<ITrialSequence>
            {
                Stim,
                Resp
            };
        }

        protected override ITrialSequenceOutput ConstructOutput()
        {
            // getResponseStep is assigned in BuildSequences, so this must run after that method.
            return new SimpleResponseTrialSequenceOutput<int>
            {
                Response = getResponseStep.GetResult()
            };
        }
    }
}
