/*
 * Second remedial stage: keeps the practice builder's fixed-length sequence but uses the remedial2
 * dataset. That dataset's trials come from the same fixedPractice2Trials pick as practice2, and
 * the stage uses the remedial tutorial key.
 */
using NewJalvotia;
using NewJalvotia.Core;

namespace NewDmccAxCpt
{
    public class DmccAxCptRemedial2TaskBuilder : DmccAxCptPracticeTaskBuilder
    {
        protected override TaskPattern.GeneralTask UseTask()
        {
            return new DmccAxCptRemedial2Task();
        }

        protected override DmccAxCptDataset UseDataset(DmccAxCptDataSource dataSource)
        {
            return dataSource.DatasetWithKey("remedial2");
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
