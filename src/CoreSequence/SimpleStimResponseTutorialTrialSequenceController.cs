/*
 * Splits a tutorial trial of a task with one stimulus and one response into separately named
 * sequences that the tutorial's script runs one at a time: show and hide steps for the ITI and the
 * stimulus, a step that shows the responses and takes the answer, one that hides them and puts the
 * trial's correct answer in place of whatever was given, and an end step. No durations are read
 * here; the script decides how long each element stays up.
 */
using System;
using System.Collections.Generic;

namespace CoreSequence
{
    /// <summary>
    /// T is the type of the answer; the trial's config gives the correct one.
    /// </summary>
    public class SimpleStimResponseTutorialTrialSequenceController<T> : GeneralTutorialSequenceController
    {
        private ISingleCorrectResponseProvider<T> _config => (ISingleCorrectResponseProvider<T>)trialConfig;

        private GetResponseStep<T> _response;

        public SimpleStimResponseTutorialTrialSequenceController(Guid contextId) : base(contextId) { }

        protected override List<ITrialSequence> BuildSequences()
        {
            _response = new GetResponseStep<T>("Response", -1, false, default, true);

            var sequences = new List<ITrialSequence>();
            foreach (string key in new[] { "ITI", "Stim" })
            {
                sequences.Add(new SimpleSequence("show" + key).AddEventHandler(this.stimulusView).AddShow(key));
                sequences.Add(new SimpleSequence("hide" + key).AddEventHandler(this.stimulusView).AddHide(key));
            }
            sequences.Add(new SimpleSequence("showResponse").AddEventHandler(this.responseView).AddShow("").AddStep(_response));
            sequences.Add(new SimpleSequence("hideResponse").AddEventHandler(this.responseView)
                .AddStep(new GeneralSequenceStep(() => _response.OverrideResult(_config.CorrectTimeOut, _config.CorrectResponse)))
                .AddHide(""));
            sequences.Add(new SimpleSequence("endTrial").AddStep(new EndStep()));
            return sequences;
        }

        protected override ITrialSequenceOutput ConstructOutput()
        {
            return new SimpleResponseTrialSequenceOutput<T> { Response = _response.GetResult() };
        }
    }
}
