/*
 * Remedial stage: reuses the practice setup, so its sequence length equals the size of the
 * "remedial" dataset, and it runs a remedial task with the "remedial" Tros key.
 */
using CoreTP;
using NewMuri;
using TaskPattern;

namespace NewLanneVo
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
            return new MuriTutorialsTrosConfig
            {
                tutorialKeys = new []
                {
                    "remedial"
                }
            };
        }
    }
}
