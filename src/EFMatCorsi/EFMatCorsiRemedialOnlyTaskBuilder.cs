/*
 * Practice builder turned into a remedial-only task. It swaps in the remedial task and the dataset
 * stored under the key "Remedial", and supplies no intro activity, config, view or view elements.
 */
using TaskPattern;

namespace EFMatCorsi
{
    public class EFMatCorsiRemedialOnlyTaskBuilder : EFMatCorsiPracticeTaskBuilder
    {
        protected override GeneralTask UseTask()
        {
            // Uses the same builder pipeline as practice, but the task object is an
            // EFMatCorsiRemedialTask.
            return new EFMatCorsiRemedialTask();
        }
        
        protected override EFMatCorsiDataset UseDataset(EFMatCorsiDataSource dataSource)
        {
            return dataSource.DatasetWithKey("Remedial");
        }

        protected override ITaskActivity UseTaskIntro()
        {
            return null;
        }

        protected override ITaskActivityConfig UseTaskIntroConfig()
        {
            return null;
        }

        protected override ITaskView UseTaskIntroView()
        {
            return null;
        }

        protected override ITaskViewElements UseTaskIntroViewElements()
        {
            return null;
        }
    }
}
