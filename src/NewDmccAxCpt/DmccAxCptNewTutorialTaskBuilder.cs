/*
 * New-tutorial stage: the assessment setup with the default dataset and no Tros. It uses the
 * tutorial trial sequence controller, bound to the context id registered for
 * NewDmccAxCptTaskStageInfo.
 */
using NewJalvotia.Core;

namespace NewDmccAxCpt
{
    public class DmccAxCptNewTutorialTaskBuilder : DmccAxCptAssessmentTaskBuilder
    {


        protected override CoreTP.ICoreTaskTros UseCoreTaskTros()
        {
            return null;
        }

        protected override CoreSequence.GeneralTrialSequenceController UseTrialSequenceController()
        {
            return new DmccAxCptTutorialTrialSequenceController(GlobalServiceProvider.GetContextId<Stimuli.NewDmccAxCptTaskStageInfo>());
        }

        protected override DmccAxCptDataset UseDataset(DmccAxCptDataSource dataSource)
        {
            return dataSource.DatasetWithKey("default");
        }

    }

}
