/*
 * Second practice stage: the assessment setup on the practice2 dataset, with a fixed-length
 * sequence and no progress display.
 */
using NewJalvotia;
using NewJalvotia.Core;

namespace NewDmccAxCpt
{
    public class DmccAxCptPractice2TaskBuilder : DmccAxCptAssessmentTaskBuilder
    {

        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            var builder = base.BaseBuilder();            
            // Runs after base.BaseBuilder has stored the dataset, and the count sizes the simple
            // sequence. For example, fixedPractice2Trials of 0,1,2 gives three trials, and with no
            // pick every loaded item counts.
            var numberOfTrials  = _taskConfig.dataset.Trials.Count;
            builder.SetAlgorithmConfig(UseSimpleSequenceAlgorithmConfig(numberOfTrials));
            builder.SetTaskViewConfig(UseTaskViewConfig(includeProgess:false));
            
            return builder;
        }


        protected override TaskPattern.GeneralTask UseTask()
        {
            return new DmccAxCptPractice2Task();
        }

        protected override DmccAxCptDataset UseDataset(DmccAxCptDataSource dataSource)
        {
            return dataSource.DatasetWithKey("practice2");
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
