/*
 * First remedial stage: the practice builder's fixed-length setup on the remedial dataset, which
 * is built from the same fixedPracticeTrials pick as practice. It has its own task type and the
 * remedial Tros key.
 */
using NewJalvotia;
using NewJalvotia.Core;

namespace NewDmccAxCpt
{
    public class DmccAxCptRemedialTaskBuilder : DmccAxCptPracticeTaskBuilder
    {


        protected override TaskPattern.GeneralTask UseTask()
        {
            return new DmccAxCptRemedialTask();
        }

        protected override DmccAxCptDataset UseDataset(DmccAxCptDataSource dataSource)
        {
            return dataSource.DatasetWithKey("remedial");
        }

        protected override CoreTP.ICoreTaskTros UseCoreTaskTros()
        {
            return new JalvotiaTutorialTros();
        }

        protected override CoreTP.ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            return new JalvotiaTutorialsTrosConfig()
            {
                tutorialKeys = new string[] { "remedial" },
            };
        }

    }
}
