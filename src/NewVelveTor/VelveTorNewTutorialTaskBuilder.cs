/*
 * New-tutorial stage. It keeps the assessment wiring and the default dataset, returns no tutorial
 * screens, and swaps in a generic stimulus-response tutorial controller. That controller is built
 * with the context id registered for NewVelveTorTaskStageInfo.
 */
using TaskPattern;
using EFMat;
using NewMuri;
using CoreTP;
using NewMuri.Core;
using CoreSequence;
using Stimuli;

#nullable enable
namespace NewVelveTor
{
    ///
    /// NewTutorial builder provides a configuration for running the NewVelveTor new tutorial version

    public class VelveTorNewTutorialTaskBuilder : VelveTorAssessmentTaskBuilder
    {
        protected override ICoreTaskTros? UseCoreTaskTros()
        {
            // Returns null where the assessment builder returns tutorial screens.
            return null;
        }

        protected override GeneralTrialSequenceController UseTrialSequenceController()
        {
            return new SimpleStimResponseTutorialTrialSequenceController<int>(GlobalServiceProvider.GetContextId<NewVelveTorTaskStageInfo>());
        }

        protected override VelveTorDataset? UseDataset(VelveTorDataSource dataSource)
        {
            return dataSource.DatasetWithKey("default");
        }
    }
}
