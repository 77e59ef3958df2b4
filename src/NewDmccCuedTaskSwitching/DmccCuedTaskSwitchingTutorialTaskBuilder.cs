/*
 * Assessment-derived builder that swaps in the shared tutorial task, stimulus view and response
 * view, plus a tutorial Tros configured with seven keys, cued-baseline-01 through
 * cued-baseline-07. BaseBuilder simply defers to the inherited one.
 */
using NewMuri;
using NewMuri.Core;
using TaskPattern;

namespace NewDmccCuedTaskSwitching
{
    public class DmccCuedTaskSwitchingTutorialTaskBuilder : DmccCuedTaskSwitchingAssessmentTaskBuilder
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
                tutorialKeys = new string[] { "cued-baseline-01","cued-baseline-02","cued-baseline-03",
                                            "cued-baseline-04","cued-baseline-05","cued-baseline-06","cued-baseline-07"}
            };
        }
        /// <summary>
        /// The "tutorial" dataset holds no trials and receives no timing, so no trial items are
        /// supplied to the tutorial task.
        /// </summary>
        protected override DmccCuedTaskSwitchingDataset UseDataset(DmccCuedTaskSwitchingDataSource dataSource)
        {
            return dataSource.DatasetWithKey("tutorial");
        }
    }

}
