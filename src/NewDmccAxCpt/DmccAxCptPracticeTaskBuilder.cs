/*
 * First practice stage: the assessment setup on the practice dataset, run as a simple sequence of
 * exactly its trials with no progress display. The remedial builders inherit this sizing.
 */
using NewJalvotia;
using NewJalvotia.Core;

namespace NewDmccAxCpt
{
    public class DmccAxCptPracticeTaskBuilder : DmccAxCptAssessmentTaskBuilder
    {

        protected override NewJalvotia.Core.CoreGeneralTaskBuilder BaseBuilder()
        {
            var builder = base.BaseBuilder();            
            // base.BaseBuilder has already set the dataset. For example, fixedPracticeTrials of
            // 4,7 gives two trials, and an empty pick uses every loaded item.
            var numberOfTrials  = _taskConfig.dataset.Trials.Count;
            builder.SetAlgorithmConfig(UseSimpleSequenceAlgorithmConfig(numberOfTrials));
            builder.SetTaskViewConfig(UseTaskViewConfig(includeProgess:false));
            
            return builder;
        }

        protected override TaskPattern.GeneralTask UseTask()
        {
            return new DmccAxCptPracticeTask();
        }

        protected override DmccAxCptDataset UseDataset(DmccAxCptDataSource dataSource)
        {
            return dataSource.DatasetWithKey("practice");
        }

        protected override CoreTP.ICoreTaskTros UseCoreTaskTros()
        {
            return new JalvotiaTutorialTros();
        }

        protected override CoreTP.ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            return new JalvotiaTutorialsTrosConfig()
            {
                tutorialKeys = new string[] { "practice" },
            };
        }

    }
}
