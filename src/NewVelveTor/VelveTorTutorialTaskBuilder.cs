/*
 * Tutorial stage. On top of the assessment wiring it swaps in tutorial versions of the task, task
 * view, stimulus view and response view, draws trials from the tutorial dataset, and lists five
 * tutorial keys. BaseBuilder only delegates, so the item configurator and stimulus set are set up
 * exactly as for the assessment.
 */
using TaskPattern;
using EFMat;
using NewMuri;
using CoreTP;
using NewMuri.Core;

#nullable enable
namespace NewVelveTor 
{
    /// 
    /// Tutorial builder provides a configuration for running the NewVelveTor tutorial version
    /// 
    
    public class VelveTorTutorialTaskBuilder: VelveTorAssessmentTaskBuilder
    {
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            return base.BaseBuilder();
        }

        protected override GeneralTaskView UseTaskView()
        {
            return new SolvirelTutorialTaskView();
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

        protected override ICoreTaskTros? UseCoreTaskTros()
        {
            return new MuriTutorialTros();
        }

        protected override ICoreTaskTrosConfig? UseCoreTaskTrosConfig()
        {
            MuriTutorialsTrosConfig ttrosConfig = new MuriTutorialsTrosConfig();
            // Five keys sharing one numbered pattern. The config receives them in array order.
            ttrosConfig.tutorialKeys = new string[]{"stroop-squared-01", "stroop-squared-02", "stroop-squared-03", "stroop-squared-04", "stroop-squared-05"};

            return ttrosConfig;
        }

        protected override VelveTorDataset? UseDataset(VelveTorDataSource dataSource)
        {
            // Uses the tutorial key where the assessment uses default.
            return dataSource.DatasetWithKey("tutorial");
        }

    }
}
