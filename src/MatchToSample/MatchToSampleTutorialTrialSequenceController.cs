/*
 * Builds a tutorial trial as five sequences: stimulus display, an extra image, the response
 * buttons, a TutorialStop screen, and an end step. They are handed to the base tutorial controller
 * in that order. Unlike the assessment and practice controllers, there is no inter-trial screen,
 * and showing the response buttons does not wait on the stimulus marker. The stimulus timing
 * itself, with a fixed display or per-stimulus durations cut short by a response, follows the same
 * rules. ConstructOutput reads the shared response step, so it depends on BuildSequences having
 * run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CoreSequence;

namespace MatchToSample
{
    public class MatchToSampleTutorialTrialSequenceController : GeneralTutorialSequenceController
    {
        private GetResponseStep<string> getResponseStep;
        private MatchToSampleTaskTrialConfig _config => (MatchToSampleTaskTrialConfig)trialConfig;

        /// <summary>
        /// The context id is only forwarded to the base tutorial controller.
        /// </summary>
        public MatchToSampleTutorialTrialSequenceController(Guid contextId) : base(contextId)
        {
        }

        protected override List<ITrialSequence> BuildSequences()
        {
            EmptyStep stimulusShown = new EmptyStep();
            // -1 where the assessment passes a millisecond timeout. The last argument is true
            // here, where the assessment and practice controllers pass false.
            getResponseStep = new GetResponseStep<string>("Response", -1, false, null, true);

            // Shows the stimulus at once, with no inter-trial screen before it.
            SimpleSequence showStimSequence = new SimpleSequence("showStim")
                .AddEventHandler(stimulusView)
                .AddShow("Stim", null);

            foreach (MatchToSampleStimuliConfig stimulus in _config.itemConfig.trialConfig.stimulus)
            {
                // Same wait rule as the other controllers: duration plus delay per stimulus only
                // when responses are held back during it.
                float wait = _config.disableResponseDuringStim
                    ? stimulus.duration + _config.timingConfig.delayDuration
                    : _config.timingConfig.delayDuration;
                showStimSequence.AddWaitSeconds(wait);
            }
            showStimSequence.AddStep(stimulusShown);

            if (_config.timingConfig.fixedStimDuration)
            {
                float displayTime = _config.itemConfig.timingConfig.stimDisplayTime;
                // Clamped at zero. A 3 s display against an 8 s timeout leaves 5 s after the hide.
                float remaining = Mathf.Max(0f, _config.itemConfig.timingConfig.responseTimeOutTime - displayTime);
                showStimSequence.AddWaitSeconds(displayTime).AddHide("Stim").AddWaitSeconds(remaining);
            }
            else
            {
                // Each stimulus wait ends at its duration or when the response step finishes,
                // whichever comes first.
                foreach (MatchToSampleStimuliConfig stimulus in _config.itemConfig.trialConfig.stimulus)
                {
                    ISequenceStep[] waitSteps = new ISequenceStep[]
                    {
                        BasicWaitStep.FromSeconds(stimulus.duration),
                        new WaitUntilFinishedStep(getResponseStep, -1)
                    };
                    showStimSequence.AddStep(new WhenAnyStep(waitSteps));
                }
                showStimSequence.AddHide("Stim").AddWaitFor(getResponseStep);
            }

            // Shows the TutorialStop element on the stimulus view. This sequence issues no hide.
            SimpleSequence hideStimSequence = new SimpleSequence("hideStim")
                .AddEventHandler(stimulusView)
                .AddShow("TutorialStop", null);

            // Shows the response buttons without waiting on a stimulus step, collects the answer,
            // then hides them.
            SimpleSequence responseButtonsSequence = new SimpleSequence("showResponseButtons")
                .AddEventHandler(responseView)
                .AddShow("Resp", null)
                .AddStep(getResponseStep)
                .AddHide("Resp");

            // Holds only an end step.
            SimpleSequence endTrialSequence = new SimpleSequence("endTrial")
                .AddStep(new EndStep());

            SimpleSequence showImageSequence = new SimpleSequence("showImage")
                .AddEventHandler(stimulusView)
                .AddShow("ShowImage", null);

            // The order of this list is the order the base tutorial controller receives the
            // sequences.
            return new List<ITrialSequence>()
            {
                showStimSequence,
                showImageSequence,
                responseButtonsSequence,
                hideStimSequence,
                endTrialSequence
            };
        }

        protected override ITrialSequenceOutput ConstructOutput()
        {
            // Reads the step created in BuildSequences.
            return new SimpleResponseTrialSequenceOutput<string>(){ Response = getResponseStep.GetResult() };
        }
    }
}
