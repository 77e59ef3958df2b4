/*
 * Builds a practice trial the same way as the assessment controller: two sequences joined by a
 * shared response step and an empty marker step. The one difference is the response step, which
 * gets -1 where the assessment passes a millisecond timeout. That is the same value the stimulus
 * side gives WaitUntilFinishedStep. ConstructOutput depends on BuildSequences having run first.
 */
using System.Collections.Generic;
using UnityEngine;
using CoreSequence;

namespace MatchToSample
{
    public class MatchToSamplePracticeTrialSequenceController : GeneralTrialSequenceController
    {
        private GetResponseStep<string> getResponseStep;
        private MatchToSampleTaskTrialConfig _config => (MatchToSampleTaskTrialConfig)trialConfig;

        protected override List<ITrialSequence> BuildSequences()
        {
            EmptyStep stimulusShown = new EmptyStep();
            // -1 in place of the item's timeout. The item's responseTimeOutTime is still used
            // below in the fixed-duration branch.
            getResponseStep = new GetResponseStep<string>("Response", -1, false, null, false);

            SimpleSequence stimSequence = new SimpleSequence("stim")
                .AddEventHandler(stimulusView)
                .AddShow("ITI", null)
                .AddWaitSeconds(_config.timingConfig.itiDuration)
                .AddHide("ITI")
                .AddShow("Stim", null);

            foreach (MatchToSampleStimuliConfig stimulus in _config.itemConfig.trialConfig.stimulus)
            {
                // Same rule as in the assessment: the stimulus duration is added to the delay only
                // when responses are held back during the stimulus. One 2 s stimulus with a 0.5 s
                // delay waits 2.5 s or 0.5 s.
                float wait = _config.disableResponseDuringStim
                    ? stimulus.duration + _config.timingConfig.delayDuration
                    : _config.timingConfig.delayDuration;
                stimSequence.AddWaitSeconds(wait);
            }
            // The response sequence is released when this step is reached.
            stimSequence.AddStep(stimulusShown);

            if (_config.timingConfig.fixedStimDuration)
            {
                float displayTime = _config.itemConfig.timingConfig.stimDisplayTime;
                // Clamped at zero. With the defaults of 2 s display and 8 s timeout, the stimulus
                // sequence runs 6 s past the hide.
                float remaining = Mathf.Max(0f, _config.itemConfig.timingConfig.responseTimeOutTime - displayTime);
                stimSequence.AddWaitSeconds(displayTime).AddHide("Stim").AddWaitSeconds(remaining);
            }
            else
            {
                // A response ends the current stimulus wait early. After the loop the stimulus is
                // hidden and the sequence waits for the response.
                foreach (MatchToSampleStimuliConfig stimulus in _config.itemConfig.trialConfig.stimulus)
                {
                    ISequenceStep[] waitSteps = new ISequenceStep[]
                    {
                        BasicWaitStep.FromSeconds(stimulus.duration),
                        new WaitUntilFinishedStep(getResponseStep, -1)
                    };
                    stimSequence.AddStep(new WhenAnyStep(waitSteps));
                }
                stimSequence.AddHide("Stim").AddWaitFor(getResponseStep);
            }

            // Gated on the marker step, so responses open only after the delays above.
            SimpleSequence responseSequence = new SimpleSequence("resp")
                .AddEventHandler(responseView)
                .AddWaitFor(stimulusShown)
                .AddShow("Resp", null)
                .AddStep(getResponseStep)
                .AddHide("Resp");

            return new List<ITrialSequence>(){ stimSequence, responseSequence };
        }

        protected override ITrialSequenceOutput ConstructOutput()
        {
            // Returns whatever the shared step holds, and depends on BuildSequences having created
            // it.
            return new SimpleResponseTrialSequenceOutput<string>(){ Response = getResponseStep.GetResult() };
        }
    }
}
