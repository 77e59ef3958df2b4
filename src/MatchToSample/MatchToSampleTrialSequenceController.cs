/*
 * Builds an assessment trial as two sequences that share a response step and an empty marker step.
 * The stimulus sequence shows the inter-trial screen and then the stimulus, waits out the
 * per-stimulus delays, and reaches the marker. The response sequence waits on that marker before
 * it shows the response controls and collects an answer. Hiding the stimulus follows either a
 * fixed display time or each stimulus's duration, cut short by a response. BuildSequences must run
 * before ConstructOutput, which reads the shared step's result.
 */
using System.Collections.Generic;
using UnityEngine;
using CoreSequence;

namespace MatchToSample
{
    public class MatchToSampleTrialSequenceController : GeneralTrialSequenceController
    {
        /// <summary>
        /// Created in BuildSequences and shared by both sequences, so the stimulus side can end
        /// early on the same answer the response side collects.
        /// </summary>
        private GetResponseStep<string> getResponseStep;
        private MatchToSampleTaskTrialConfig _config => (MatchToSampleTaskTrialConfig)trialConfig;

        protected override List<ITrialSequence> BuildSequences()
        {
            EmptyStep stimulusShown = new EmptyStep();
            // The timeout comes from the item's timing, not the trial's timingConfig, and is
            // converted from seconds to whole milliseconds: 8.0 s gives 8000.
            int responseTimeOutMs = Mathf.RoundToInt(_config.itemConfig.timingConfig.responseTimeOutTime * 1000f);
            getResponseStep = new GetResponseStep<string>("Response", responseTimeOutMs, false, null, false);

            SimpleSequence stimSequence = new SimpleSequence("stim")
                .AddEventHandler(stimulusView)
                .AddShow("ITI", null)
                .AddWaitSeconds(_config.timingConfig.itiDuration)
                .AddHide("ITI")
                .AddShow("Stim", null);

            foreach (MatchToSampleStimuliConfig stimulus in _config.itemConfig.trialConfig.stimulus)
            {
                // With responses disabled during the stimulus, each stimulus adds its own duration
                // plus the delay before the marker is reached. Otherwise only the delay counts.
                // Example: two 1.5 s stimuli with a 0.5 s delay wait 4 s when disabled and 1 s
                // when not.
                float wait = _config.disableResponseDuringStim
                    ? stimulus.duration + _config.timingConfig.delayDuration
                    : _config.timingConfig.delayDuration;
                stimSequence.AddWaitSeconds(wait);
            }
            // Reaching this empty step is what releases the response sequence, so moving it
            // changes when responses open.
            stimSequence.AddStep(stimulusShown);

            if (_config.timingConfig.fixedStimDuration)
            {
                float displayTime = _config.itemConfig.timingConfig.stimDisplayTime;
                // The remainder is clamped at zero, so a display time longer than the timeout
                // never gives a negative wait. A 2 s display against an 8 s timeout leaves 6 s.
                float remaining = Mathf.Max(0f, _config.itemConfig.timingConfig.responseTimeOutTime - displayTime);
                stimSequence.AddWaitSeconds(displayTime).AddHide("Stim").AddWaitSeconds(remaining);
            }
            else
            {
                // Each stimulus stays up until its duration passes or the response step finishes,
                // whichever comes first. The stimulus is then hidden and the sequence waits for
                // the response.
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

            // Waits on the marker step before showing the response view, and hides the view once
            // the shared response step ends.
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
            // Reads the step that BuildSequences created, so calling this first would find no
            // step.
            return new SimpleResponseTrialSequenceOutput<string>(){ Response = getResponseStep.GetResult() };
        }
    }
}
