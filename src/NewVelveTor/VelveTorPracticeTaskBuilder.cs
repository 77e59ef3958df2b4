/*
 * Practice stage. It runs the assessment wiring with the practice dataset, then sizes a simple
 * sequence algorithm to exactly the number of trials in that dataset and applies a default view
 * config.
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
    /// Practice version builder provides a configuration for running the NewVelveTor practice version

    public class VelveTorPracticeTaskBuilder : VelveTorAssessmentTaskBuilder
    {
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            CoreGeneralTaskBuilder cgb = base.BaseBuilder();

            // dataset is set during the base call through UseDataset. If DatasetWithKey returns
            // null for the key, this line throws.
            int trialCount = _taskConfig.dataset.Trials.Count;

            cgb.SetAlgorithmConfig(UseSimpleSequenceAlgorithmConfig(trialCount));
            // True to show progress, otherwise does not show
            cgb.SetTaskViewConfig(UseTaskViewConfig());

            return cgb;
        }

        protected override GeneralTask UseTask()
        {
            return new VelveTorPracticeTask();
        }

        protected override VelveTorDataset? UseDataset(VelveTorDataSource dataSource)
        {
            return dataSource.DatasetWithKey("practice");
        }

        protected override ICoreTaskTros? UseCoreTaskTros()
        {
            return new MuriTutorialTros();
        }

        protected override ICoreTaskTrosConfig? UseCoreTaskTrosConfig()
        {
            MuriTutorialsTrosConfig ttrosConfig = new MuriTutorialsTrosConfig();
            // Selects the skip tutorial key. The remedial builder overrides this.
            ttrosConfig.tutorialKeys = new string[]{"skip"};

            return ttrosConfig;
        }
    }
}
