/*
 * Assessment-derived builder that swaps in the shared tutorial task, stimulus view and response
 * view, plus a tutorial Tros limited to the single key "cued-reactive-01". BaseBuilder simply
 * defers to the inherited one, and the choice of dataset is left to the inherited builder.
 */
using NewMuri;
using NewMuri.Core;
using TaskPattern;

namespace NewDmccCuedTaskSwitching
{
    public class DmccCuedTaskSwitchingTutorial3TaskBuilder : DmccCuedTaskSwitchingAssessmentTaskBuilder
    {
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            return base.BaseBuilder();
        }
        protected override GeneralTask UseTask()
        {
            return new MuriTutorialTask();
        }
        protected override GeneralTaskView UseStimulusView()
        {
            return new MuriTutorialStimulusView();
        }
        protected override GeneralTaskResponseView UseResponseView()
        {
            return new MuriTutorialResponseView();
        }

        protected override CoreTP.ICoreTaskTros UseCoreTaskTros()
        {
            return new MuriTutorialTros();
        }

        protected override CoreTP.ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            return new MuriTutorialsTrosConfig()
            {
                tutorialKeys = new string[] { "cued-reactive-01" }
            };
        }
    }
}
