/*
 * Remedial stage. It inherits the practice wiring, so the sequence algorithm is sized to the
 * remedial dataset, and changes only the task object, the dataset key and the tutorial key.
 */
using TaskPattern;
using EFMat;
using NewMuri;
using CoreTP;
using NewMuri.Core;

#nullable enable
namespace NewVelveTor
{
    /*
	 * Remedial version builder provides a configuration for running the NewVelveTor remedial version
	 *
	 * */
    public class VelveTorRemedialTaskBuilder : VelveTorPracticeTaskBuilder
    {
        protected override GeneralTask UseTask()
        {
            return new VelveTorRemedialTask();
        }

        protected override VelveTorDataset? UseDataset(VelveTorDataSource dataSource)
        {
            // The practice BaseBuilder reads the dataset set from this key, so a remedial list of
            // 5 items gives a 5-trial sequence.
            return dataSource.DatasetWithKey("remedial");
        }

        protected override ICoreTaskTros? UseCoreTaskTros()
        {
            return new MuriTutorialTros();
        }

        protected override ICoreTaskTrosConfig? UseCoreTaskTrosConfig()
        {
            MuriTutorialsTrosConfig ttrosConfig = new MuriTutorialsTrosConfig();
            ttrosConfig.tutorialKeys = new string[]{"remedial"};

            return ttrosConfig;
        }
    }
}
