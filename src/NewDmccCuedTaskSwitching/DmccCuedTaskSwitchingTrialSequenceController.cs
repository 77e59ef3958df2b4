/*
 * Builds the two step sequences of one timed cued task-switching trial and reads the participant's
 * answer afterwards. The stimulus sequence shows ITI, Cue, Delay and Probe for their configured
 * durations. The response sequence waits on an empty marker step that the stimulus sequence
 * reaches right after the probe appears, then shows the buttons and runs the shared response step.
 * BuildSequences must run before ConstructOutput, because it creates the response step that
 * ConstructOutput reads.
 */
using System.Collections.Generic;
using UnityEngine;
using CoreSequence;

namespace NewDmccCuedTaskSwitching
{
    public class DmccCuedTaskSwitchingTrialSequenceController : GeneralTrialSequenceController
    {
        DmccCuedTaskSwitchingTaskTrialConfig _config { get { return (DmccCuedTaskSwitchingTaskTrialConfig)trialConfig; } }


        /// <summary>
        /// Created anew on every BuildSequences call and shared by both sequences and
        /// ConstructOutput; it stays null until the first build.
        /// </summary>
        private GetResponseStep<int> getResponseStep;

        protected override List<ITrialSequence> BuildSequences()
        {
            // Stim sequence
            var waitForResponse = new EmptyStep();

            // The timeout is whole milliseconds taken from probeDuration in seconds; for example,
            // 1.25 s becomes 1250.
            getResponseStep = new GetResponseStep<int>("Response", Mathf.RoundToInt(_config.timingConfig.probeDuration * 1000.0f), false);

            var stimSequence = new SimpleSequence("stim")
                .AddShow("ITI", null)
                .AddWaitSeconds(_config.timingConfig.itiDuration)
                .AddHide("ITI")
                .AddEventHandler(this.stimulusView)

                .AddShow("Cue")
                .AddWaitSeconds(_config.timingConfig.cueDuration)
                .AddHide("Cue")

                .AddShow("Delay")
                .AddWaitSeconds(_config.timingConfig.delayDuration)
                .AddHide("Delay")

                .AddShow("Probe")
                .AddStep(waitForResponse);

            // Fixed mode keeps the probe up for its full duration, then pads to
            // responseTimeoutTime. With a 2.0 s timeout and a 1.5 s probe the pad is 0.5 s; if the
            // timeout is shorter than the probe, Max clamps the pad to zero.
            if (_config.timingConfig.fixedStimDuration)
            {
                stimSequence
                    .AddWaitSeconds(_config.timingConfig.probeDuration)
                    .AddHide("Probe")
                    .AddWaitSeconds(Mathf.Max(0,_config.timingConfig.responseTimeoutTime - _config.timingConfig.probeDuration));
            }
            else
            {
                // Otherwise the probe hides at whichever comes first: the probe duration running
                // out or the response step finishing.
                stimSequence
                    .AddStep(new WhenAnyStep(BasicWaitStep.FromSeconds(_config.timingConfig.probeDuration), new WaitUntilFinishedStep(getResponseStep)))
                    .AddHide("Probe");
            }

            // Resp sequence

            var respSequence = new SimpleSequence("resp")
            .AddEventHandler(this.responseView)
            .AddWaitFor(waitForResponse)
            .AddShow("")
            .AddStep(getResponseStep)
            .AddHide("");

            return new List<ITrialSequence> { stimSequence, respSequence };
        }



        protected override ITrialSequenceOutput ConstructOutput()
        {
            var val = new SimpleResponseTrialSequenceOutput<int>();
            val.Response = getResponseStep.GetResult();

            return val;
        }
    }

}
