/*
 * Splits a tutorial trial of the cue-probe task into separately named sequences that the
 * tutorial's script runs one at a time: show and hide steps for the ITI, cue, delay, border and
 * probe, steps that show the buttons and take the answer to the cue or the probe, steps that hide
 * them and put the trial's correct answer in place of whatever was given, and an end step. No
 * durations are read here; the script decides how long each element stays up.
 */
using System.Collections.Generic;
using CoreSequence;

namespace NewDmccAxCpt
{
    public class DmccAxCptTutorialTrialSequenceController : GeneralTutorialSequenceController
    {
        private DmccAxCptTaskTrialConfig _config { get { return (DmccAxCptTaskTrialConfig)trialConfig; } }

        private GetResponseStep<int> _cueResponse;
        private GetResponseStep<int> _probeResponse;

        public DmccAxCptTutorialTrialSequenceController(System.Guid contextId) : base(contextId) { }

        protected override List<ITrialSequence> BuildSequences()
        {
            _cueResponse = new GetResponseStep<int>("Cue", -1, false, 0, true);
            _probeResponse = new GetResponseStep<int>("Probe", -1, false, 0, true);

            var sequences = new List<ITrialSequence>();
            foreach (string key in new[] { "ITI", "Cue", "Delay", "Border", "Probe" })
            {
                sequences.Add(new SimpleSequence("show" + key).AddEventHandler(this.stimulusView).AddShow(key));
                sequences.Add(new SimpleSequence("hide" + key).AddEventHandler(this.stimulusView).AddHide(key));
            }
            sequences.Add(new SimpleSequence("showCueResponse").AddEventHandler(this.responseView).AddShow("").AddStep(_cueResponse));
            sequences.Add(new SimpleSequence("hideCueResponse").AddEventHandler(this.responseView)
                .AddStep(new GeneralSequenceStep(() => _cueResponse.OverrideResult(false, _config.item.cueCorrectResponse)))
                .AddHide(""));
            sequences.Add(new SimpleSequence("showProbeResponse").AddEventHandler(this.responseView).AddShow("").AddStep(_probeResponse));
            sequences.Add(new SimpleSequence("hideProbeResponse").AddEventHandler(this.responseView)
                .AddStep(new GeneralSequenceStep(() => _probeResponse.OverrideResult(false, _config.item.correct)))
                .AddHide(""));
            sequences.Add(new SimpleSequence("endTrial").AddStep(new EndStep()));
            return sequences;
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
