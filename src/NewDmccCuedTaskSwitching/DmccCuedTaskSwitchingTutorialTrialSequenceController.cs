/*
 * Splits a tutorial trial of the cued task-switching task into separately named steps instead of
 * one timed run. There are show and hide steps for ITI, Cue, Delay and Probe, steps to show and
 * hide the response buttons, and an end step. No durations are read here, so how long each element
 * stays up depends on whatever drives these named steps. The response step is created in
 * BuildSequences and read by ConstructOutput, so the build must come first.
 */
using System.Collections.Generic;
using UnityEngine;
using CoreSequence;

namespace NewDmccCuedTaskSwitching
{
    public class DmccCuedTaskSwitchingTutorialTrialSequenceController : GeneralTutorialSequenceController
    {
        DmccCuedTaskSwitchingTaskTrialConfig _config { get { return (DmccCuedTaskSwitchingTaskTrialConfig)trialConfig; } }

        /// <summary>
        /// Shared by the button-showing sequence, the override step and ConstructOutput.
        /// </summary>
        private GetResponseStep<int> getResponseStep;


        public DmccCuedTaskSwitchingTutorialTrialSequenceController(System.Guid contextId) : base(contextId) { }

        protected override List<ITrialSequence> BuildSequences()
        {
            // The timed controller passes the probe duration in milliseconds, but this call passes
            // -1 plus two extra arguments, so no timeout is taken from the timing config.
            getResponseStep = new GetResponseStep<int>("Response", -1, false, 0, true);
            



            // Show ITI
            var showITIStep = new SimpleSequence("showITI")
                .AddEventHandler(this.stimulusView)
                .AddShow("ITI");

            // Hide ITI
            var hideITIStep = new SimpleSequence("hideITI")
                .AddEventHandler(this.stimulusView)
                .AddHide("ITI");


            // Show stim1
            var showStim1Step = new SimpleSequence("showStim1")
                .AddEventHandler(this.stimulusView)
                .AddShow("Cue");
                
            // Hide stim1
            var hideStim1Step = new SimpleSequence("hideStim1")
                .AddEventHandler(this.stimulusView)
                .AddHide("Cue");

            // Show delay
            var showDelayStep = new SimpleSequence("showDelay")
                .AddEventHandler(this.stimulusView)
                .AddShow("Delay");
                
            // Hide delay
            var hideDelayStep = new SimpleSequence("hideDelay")
                .AddEventHandler(this.stimulusView)
                .AddHide("Delay");

            // Show stim2
            var showStim2Step = new SimpleSequence("showStim2")
                .AddEventHandler(this.stimulusView)
                .AddShow("Probe");
                
            // Hide stim2
            var hideStim2Step = new SimpleSequence("hideStim2")
                .AddEventHandler(this.stimulusView)
                .AddHide("Probe");
            
            // Show Response Buttons 
            var showResponseButtonsStep = new SimpleSequence("showResponseButtons")
                .AddEventHandler(this.responseView)
                .AddShow("")
                .AddStep(getResponseStep);

            // Hide Response Buttons 
            var hideResponseButtonsStep = new SimpleSequence("hideResponseButtons")
                .AddEventHandler(this.responseView)
                // override response with correct response
                .AddStep(new GeneralSequenceStep(() => {getResponseStep.OverrideResult(_config.CorrectTimeOut, _config.CorrectResponse);}))
                .AddHide("");

            // end Trial
            var endTrialStep = new SimpleSequence("endTrial")
                .AddStep(new EndStep());
        
             // Each entry is an independent named sequence. The response step starts inside
             // showResponseButtons, and hideResponseButtons writes the config's CorrectTimeOut and
             // CorrectResponse over its result.
             return new List<ITrialSequence> { showITIStep, hideITIStep, showStim1Step, 
                                                hideStim1Step, showDelayStep, hideDelayStep, showStim2Step,
                                                hideStim2Step, showResponseButtonsStep, hideResponseButtonsStep, endTrialStep};
        }


        protected override ITrialSequenceOutput ConstructOutput()
        {
            var val = new SimpleResponseTrialSequenceOutput<int>();
            // Reads whatever the response step holds at this point. Once hideResponseButtons has
            // run, that is the value set by OverrideResult, not the participant's press.
            val.Response = getResponseStep.GetResult();

            return val;
        }
    }

}
