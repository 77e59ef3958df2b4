/*
 * Second tutorial stage: swaps in the Jalvotia tutorial task and views with a single Tros key, and
 * reads the old_tutorial dataset, which the data source always builds with zero trials. The
 * BaseBuilder override adds nothing to the assessment setup, so the infinite sequence algorithm
 * from the base builder stays in place.
 */
using UnityEngine;
using NewJalvotia;
using NewJalvotia.Core;

namespace NewDmccAxCpt
{
    using CoreSequence;

    public class DmccAxCptTutorial2TaskBuilder : DmccAxCptAssessmentTaskBuilder
    {

        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            var builder = base.BaseBuilder();
            
            return builder;
        }

        protected override TaskPattern.GeneralTask UseTask()
        {
            return new JalvotiaTutorialTask();
        }

        protected override TaskPattern.GeneralTaskView UseStimulusView()
        {
            return new JalvotiaTutorialStimulusView();
        }

        protected override TaskPattern.GeneralTaskResponseView UseResponseView()
        {
            return new JalvotiaTutorialResponseView();
        }

        protected override CoreTP.ICoreTaskTros UseCoreTaskTros()
        {
            return new JalvotiaTutorialTros();
        }

        protected override CoreTP.ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            return new JalvotiaTutorialsTrosConfig()
            {
                tutorialKeys = new string[] { "ax-cpt-reactive-01" },
            };
        }

        protected override DmccAxCptDataset UseDataset(DmccAxCptDataSource dataSource)
        {
            // This dataset is also skipped by the data source's ApplyTiming, so it gets no timing
            // values.
            return dataSource.DatasetWithKey("old_tutorial");
        }
    }
}
