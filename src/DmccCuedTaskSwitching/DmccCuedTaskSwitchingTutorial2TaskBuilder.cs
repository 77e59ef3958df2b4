using JALVOTIA;
using JALVOTIA.Core;
using CoreTP;

using UnityEngine;

namespace DmccCuedTaskSwitching {
 /// <summary>
 /// Assessment builder variant for a tutorial step. It swaps in the tutorial task and the tutorial
 /// stimulus and response views, plus a TROS config naming one tutorial key. It overrides no
 /// dataset, so the parent builder's dataset choice still applies.
 /// </summary>
 public class DmccCuedTaskSwitchingTutorial2TaskBuilder : DmccCuedTaskSwitchingAssessmentTaskBuilder
{
   protected override CoreGeneralTaskBuilder BaseBuilder()
   {
       // Adds nothing and returns the parent's base builder unchanged.
       return base.BaseBuilder();
   }
    protected override TaskPattern.GeneralTask UseTask()
    {
        return new MuriTutorialTask();
    }

 
    protected override TaskPattern.GeneralTaskView UseStimulusView()
    {
        return new MuriTutorialStimulusView();
    }
    protected override TaskPattern.GeneralTaskResponseView UseResponseView()
    {
        return new MuriTutorialResponseView();
    }
    protected override ICoreTaskTros UseCoreTaskTros()
    {
        return new MuriTutorialTros();
    }

    protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
    {
        var config = new MuriTutorialsTrosConfig();
        // Exactly one tutorial key is configured for this builder.
        config.tutorialKeys = new string[] { "cued_proactive-01" };
        return config;
    }
}
}
