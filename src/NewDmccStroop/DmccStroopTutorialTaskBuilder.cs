/*
 * Builds the tutorial block from the assessment sequence, replacing the task and both views with
 * tutorial versions and supplying four tutorial keys. Its dataset is the "tutorial" one, which the
 * data source creates with zero trials and no timing.
 */
using NewMuri.Core;
using NewMuri;
using TaskPattern;

namespace NewDmccStroop
{
    public class DmccStroopTutorialTaskBuilder : DmccStroopAssessmentTaskBuilder
    {
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            var builder = base.BaseBuilder();
            return builder;
        }
        protected override GeneralTask UseTask()
        {
            return new MuriTutorialTask();
        }

        protected override GeneralTaskView UseStimulusView()
        {
            return new MuriTutorialStimulusView();
        }

        protected override GeneralTaskResponseView UseResponseView()
        {
            return new MuriTutorialResponseView();
        }

        protected override CoreTP.ICoreTaskTros UseCoreTaskTros()
        {
            return new MuriTutorialTros();
        }

        protected override CoreTP.ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            var config = new MuriTutorialsTrosConfig();
            // Four keys here, against one for each other block; the array order is the order in
            // which they are handed to the config.
            config.tutorialKeys = new string[] { "stroop-01", "stroop-02", "stroop-03", "stroop-04" };
            return config;
        }

        protected override DmccStroopDataset UseDataset(DmccStroopDataSource dataSource)
        {
            return dataSource.DatasetWithKey("tutorial");
        }
    }
}
