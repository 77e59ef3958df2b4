/*
 * Practice builder with the intro removed. Every intro hook returns null, so no intro activity,
 * config, view or view elements are supplied.
 */
using TaskPattern;

namespace EFMatCorsi
{
    public class EFMatCorsiPracticeOnlyTaskBuilder : EFMatCorsiPracticeTaskBuilder
    {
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
