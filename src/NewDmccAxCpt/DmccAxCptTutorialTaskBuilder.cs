/*
 * First tutorial stage: the assessment setup with the Jalvotia tutorial task, stimulus view and
 * response view, plus six tutorial keys passed in the order listed. It does not override
 * UseDataset, so its dataset follows the configured datasetId and logs an error and yields null
 * when that matches no data source key.
 */
using UnityEngine;
using NewJalvotia;
using NewJalvotia.Core;

namespace NewDmccAxCpt
{
    using CoreSequence;

    public class DmccAxCptTutorialTaskBuilder : DmccAxCptAssessmentTaskBuilder
    {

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
                tutorialKeys = new string[] { "ax-cpt-baseline-proactive-01","ax-cpt-baseline-proactive-02","ax-cpt-baseline-proactive-03","ax-cpt-baseline-proactive-04","ax-cpt-baseline-proactive-05","ax-cpt-baseline-proactive-06" },
            };
        }

    }
}
