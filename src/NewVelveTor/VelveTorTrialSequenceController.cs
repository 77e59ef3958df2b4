/*
 * Runs each Stroop-squared trial as two sequences that coordinate through a shared empty step and
 * a shared response step. The stimulus sequence shows the ITI and then the stimulus. The response
 * sequence shows its view only once the stimulus is up and collects the answer that the stimulus
 * sequence waits on.
 */
using System.Collections.Generic;
using CoreSequence;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace NewVelveTor
{
    
    /**
     * The templated trial sequence controller for the VelveTor task that will build the trial flow as a series of steps and stages.
     */
    public class VelveTorTrialSequenceController : GeneralTrialSequenceController
    {
        /// <summary>
        /// Kept as a field so that ConstructOutput can read the result of the step created in
        /// BuildSequences.
        /// </summary>
        private GetResponseStep<int> getResponseStep;

        /// <summary>
        /// Casts the inherited trial config on every read. BuildSequences relies on it holding a
        /// Stroop-squared timing config.
        /// </summary>
        private VelveTorTaskTrialConfig _config => (VelveTorTaskTrialConfig)trialConfig;

        protected override List<ITrialSequence> BuildSequences()
        {
            EmptyStep emptySync = new EmptyStep();
            // Converts the timeout from seconds to whole milliseconds; for example, 1.25 becomes
            // 1250.
            getResponseStep = new GetResponseStep<int>("Response", Mathf.RoundToInt(_config.timingConfig.responseTimeoutTime * 1000), false);

            // Shows the ITI and waits itiDuration, then swaps to the stimulus. It next runs
            // emptySync so the response sequence may start, and hides the stimulus only after the
            // response step finishes.
            SimpleSequence sequenceOne = new SimpleSequence("stim")
                .AddEventHandler(stimulusView)
                .AddShow("ITI")
                .AddWaitSeconds(_config.timingConfig.itiDuration)
                .AddHide("ITI")
                .AddShow("Stim")
                .AddStep(emptySync)
                .AddWaitFor(getResponseStep)
                .AddHide("Stim");

            // Waiting for emptySync means the response view is never shown before the stimulus.
            SimpleSequence sequenceTwo = new SimpleSequence("resp")
                .AddEventHandler(responseView)
                .AddWaitFor(emptySync)
                .AddShow("")
                .AddStep(getResponseStep)
                .AddHide("");
            
            return new List<ITrialSequence> { sequenceOne, sequenceTwo };
        }

        /// <summary>
        /// Must run after BuildSequences, because getResponseStep is null until then.
        /// </summary>
        protected override ITrialSequenceOutput ConstructOutput()
        {
            return new SimpleResponseTrialSequenceOutput<int>
            {
                Response = getResponseStep.GetResult()
            };
        }
    }
}
