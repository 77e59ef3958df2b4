/*
 * Practice builder variant for remedial runs, with the same sequence sizing and hidden progress.
 * It uses LanneVoRemedialTask, the remedial dataset and the "remedial" key, and that dataset comes
 * from the same practice index string as practice.
 */
using TaskPattern;
using CoreTP;
using JALVOTIA;

namespace LanneVo
{
    public class LanneVoRemedialTaskBuilder : LanneVoPracticeTaskBuilder
    {
        protected override GeneralTask UseTask()
        {
            return new LanneVoRemedialTask();
        }

        protected override LanneVoDataset UseDataset(LanneVoDataSource dataSource)
        {
            return dataSource.DatasetWithKey("remedial");
        }
        protected override ICoreTaskTros UseCoreTaskTros()
        {
            return new MuriTutorialTros();
        }

        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            return new MuriTutorialsTrosConfig()
            {
                tutorialKeys = new []{"remedial"}
            };
        }
    }
}
