/*
 * New-tutorial stage: the assessment setup with the "default" dataset, no Tros object, and a
 * tutorial sequence controller keyed by the stage-info context id. It keeps the inherited "task"
 * Tros config.
 */
using CoreTP;
using CoreSequence;
using Stimuli;
using TaskPattern;

namespace NewLanneVo
{
    public class LanneVoNewTutorialTaskBuilder : LanneVoAssessmentTaskBuilder
    {

        protected override ICoreTaskTros UseCoreTaskTros()
        {
            return null;
        }

        protected override GeneralTrialSequenceController UseTrialSequenceController()
        {
            return new SimpleStimResponseTutorialTrialSequenceController<int>(GlobalServiceProvider.GetContextId<NewLanneVoTaskStageInfo>());
        }
        
        protected override LanneVoDataset UseDataset(LanneVoDataSource dataSource)
        {
            return dataSource.DatasetWithKey("default");
        }
    }
}
