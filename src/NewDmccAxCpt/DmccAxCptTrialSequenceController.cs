/*
 * Builds the two step sequences of one timed cue-probe trial. The stimulus sequence shows the ITI,
 * the cue, the delay, the border and the probe inside it; the response sequence takes the answer
 * to the cue once the cue is up and the answer to the probe once the probe is up, each within its
 * timeout. With fixed stimulus durations each letter stays up for its full duration; otherwise it
 * goes with its answer. The delay starts once the cue's answer is in or has timed out.
 */
using System.Collections.Generic;
using UnityEngine;
using CoreSequence;

namespace NewDmccAxCpt
{
    /// <summary>
    /// The answers to the cue and to the probe.
    /// </summary>
    public class DmccAxCptTrialSequenceOutput : GeneralTrialSequenceOutput
    {
        public ResponseStepResult<int> CueResponse { get; set; }
        public ResponseStepResult<int> ProbeResponse { get; set; }
    }

    public class DmccAxCptTrialSequenceController : GeneralTrialSequenceController
    {
        private DmccAxCptTaskTrialConfig _config { get { return (DmccAxCptTaskTrialConfig)trialConfig; } }

        private GetResponseStep<int> _cueResponse;
        private GetResponseStep<int> _probeResponse;

        protected override List<ITrialSequence> BuildSequences()
        {
            DmccAxCptTimingConfig timing = _config.timingConfig;
            _cueResponse = new GetResponseStep<int>("Cue", Mathf.RoundToInt(timing.response1Timeout * 1000f));
            _probeResponse = new GetResponseStep<int>("Probe", Mathf.RoundToInt(timing.response2Timeout * 1000f));
            var cueShown = new EmptyStep();
            var probeShown = new EmptyStep();

            var stimSequence = new SimpleSequence("stim")
                .AddEventHandler(this.stimulusView)
                .AddShow("ITI")
                .AddWaitSeconds(timing.itiDuration)
                .AddHide("ITI")
                .AddShow("Cue")
                .AddStep(cueShown);
            ShowFor(stimSequence, timing.cueDuration, timing.fixedStimDuration, _cueResponse)
                .AddHide("Cue")
                .AddWaitFor(_cueResponse)
                .AddShow("Delay")
                .AddWaitSeconds(timing.delayDuration)
                .AddHide("Delay")
                .AddShow("Border")
                .AddWaitSeconds(timing.borderDuration)
                .AddShow("Probe")
                .AddStep(probeShown);
            ShowFor(stimSequence, timing.probeDuration, timing.fixedStimDuration, _probeResponse)
                .AddHide("Probe")
                .AddHide("Border");

            var respSequence = new SimpleSequence("resp")
                .AddEventHandler(this.responseView)
                .AddWaitFor(cueShown)
                .AddShow("")
                .AddStep(_cueResponse)
                .AddHide("")
                .AddWaitFor(probeShown)
                .AddShow("")
                .AddStep(_probeResponse)
                .AddHide("");

            return new List<ITrialSequence> { stimSequence, respSequence };
        }

        /// <summary>
        /// A letter's time up: its duration, or until its answer, if that comes first, when
        /// durations are not fixed.
        /// </summary>
        private static SimpleSequence ShowFor(SimpleSequence sequence, float duration, bool fixedDuration, GetResponseStep<int> response)
        {
            return fixedDuration
                ? sequence.AddWaitSeconds(duration)
                : sequence.AddStep(new WhenAnyStep(BasicWaitStep.FromSeconds(duration), new WaitUntilFinishedStep(response)));
        }

        protected override ITrialSequenceOutput ConstructOutput()
        {
            return new DmccAxCptTrialSequenceOutput
            {
                CueResponse = _cueResponse.GetResult(),
                ProbeResponse = _probeResponse.GetResult(),
            };
        }
    }
}
