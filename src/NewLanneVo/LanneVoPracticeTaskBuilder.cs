/*
 * Practice stage: the assessment setup with the "practice" dataset, a practice task and the "skip"
 * Tros key.
 */
using CoreTP;
using NewMuri;
using NewMuri.Core;
using TaskPattern;

namespace NewLanneVo
{
    public class LanneVoPracticeTaskBuilder : LanneVoAssessmentTaskBuilder
    {
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            var builder = base.BaseBuilder();
            
            // The base call has already loaded the dataset through this class's UseDataset, so
            // this is the practice list's count. For example, 8 practice items give a simple
            // sequence of 8 trials, and an empty list gives 0.
            var trialCount = _taskConfig.dataset.Trials.Count;
            builder.SetAlgorithmConfig(UseSimpleSequenceAlgorithmConfig(trialCount));
            // Uses the default view config, so includeProgess is false.
            builder.SetTaskViewConfig(UseTaskViewConfig());
            
            return builder;
        }
        
        protected override GeneralTask UseTask()
        {
            return new LanneVoPracticeTask();
        }
        
        protected override LanneVoDataset UseDataset(LanneVoDataSource dataSource)
        {
            return dataSource.DatasetWithKey("practice");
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
                    "skip"
                }
            };
        }
    }
}
