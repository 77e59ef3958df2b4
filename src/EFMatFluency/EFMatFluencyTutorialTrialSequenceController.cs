/*
 * Builds the named sequences a tutorial script can trigger during a fluency trial: showing and
 * hiding the problem and the keypad, scripted taps on the delete, go and digit keys, and ending
 * either the trial or the whole tutorial. Nothing links these sequences to each other here; each
 * is a separate entry with its own name. The response step's result becomes the trial output, as
 * in the timed trial.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CoreSequence;

namespace EFMatFluency
{
    public class EFMatFluencyTutorialTrialSequenceController : GeneralTutorialSequenceController
    {
        private EFMatFluencyTrialConfig _config => (EFMatFluencyTrialConfig)trialConfig;
        private GetResponseStep<int> getResponseStep;

        public EFMatFluencyTutorialTrialSequenceController(Guid contextId) : base(contextId) { }

        protected override List<ITrialSequence> BuildSequences()
        {
            // create some steps
            getResponseStep = new GetResponseStep<int>("Response", -1, false, 0, true);

            SimpleSequence showStim = new SimpleSequence("showStim")
                .AddEventHandler(stimulusView)
                .AddShow("stim");
            SimpleSequence hideStim = new SimpleSequence("hideStim")
                .AddEventHandler(stimulusView)
                .AddHide("stim");
            SimpleSequence showResponse = new SimpleSequence("showResponse")
                .AddEventHandler(responseView)
                .AddShow("resp")
                .AddStep(getResponseStep);
            SimpleSequence hideResponse = new SimpleSequence("hideResponse")
                .AddEventHandler(responseView)
                .AddHide("resp");

            SimpleSequence endTrial = new SimpleSequence("endTrial")
                .AddStep(new EndStep());
            // Aborts with a message, which ends the whole tutorial rather than only the current
            // trial.
            SimpleSequence endTask = new SimpleSequence("endTask")
                .AddAbort("Tutorial ended.");

            SimpleSequence answerDel = new SimpleSequence("tapDel")
                .AddEventHandler(responseView)
                .AddEvent("tapDel");
            // tapGo ends the trial after sending its event, while tapDel only sends its event.
            SimpleSequence answerGo = new SimpleSequence("tapGo")
                .AddEventHandler(responseView)
                .AddEvent("tapGo")
                .AddStep(new EndStep());

            var sequences = new List<ITrialSequence>
            {
                showStim,
                hideStim,
                showResponse,
                hideResponse,
                answerDel,
                answerGo,
                endTrial,
                endTask
            };

            // Adds tap1 to tap8, one sequence per digit key, each sending only the event of the
            // same name. Using i+1 makes the names start at 1.
            for (int i = 0; i < 8; i++)
            {
                sequences.Add(
                    new SimpleSequence(string.Format("tap{0}", i+1))
                        .AddEventHandler(responseView)
                        .AddEvent(string.Format("tap{0}", i+1))
                    );
            }

            return sequences;
        }

        protected override ITrialSequenceOutput ConstructOutput()
        {
            return new SimpleResponseTrialSequenceOutput<int>
            {
                Response = getResponseStep.GetResult()
            };
        }
    }
}
