/*
 * Builds the practice block on the assessment sequence, swapping in the practice dataset, a
 * practice task type and the practice tutorial key, and sizing the sequence algorithm config to
 * that dataset's trial count.
 */
namespace NewDmccStroop
{
    public class DmccStroopPracticeTaskBuilder : DmccStroopAssessmentTaskBuilder
    {
        protected override NewMuri.Core.CoreGeneralTaskBuilder BaseBuilder()
        {
            var builder = base.BaseBuilder();
            // A null dataset here would throw. With fixed practice trials the count is the number
            // of valid indices kept; for example "0,1,99" over 10 loaded items gives 2.
            var trialCount = _taskConfig.dataset.Trials.Count;
            builder.SetAlgorithmConfig(UseSimpleSequenceAlgorithmConfig(trialCount));
            builder.SetTaskViewConfig(UseTaskViewConfig());
            return builder;
        }

        protected override TaskPattern.GeneralTask UseTask()
        {
            return new DmccStroopPracticeTask();
        }

        protected override DmccStroopDataset UseDataset(DmccStroopDataSource dataSource)
        {
            return dataSource.DatasetWithKey("practice");
        }
        
        protected override CoreTP.ICoreTaskTros UseCoreTaskTros()
        {
            return new NewMuri.MuriTutorialTros();
        }

        protected override CoreTP.ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            var config = new NewMuri.MuriTutorialsTrosConfig();
            config.tutorialKeys = new string[] { "practice" };
            return config;
        }
    }
}
