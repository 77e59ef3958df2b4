/*
 * The builders of the block-tapping tasks, on the base builder's task, trial, views, sequence
 * controller and loggers. The assessment runs the "Assessment" sequences on the stage's view
 * elements, and the task-only block the same; the practice runs the "Practice" ones after its
 * intro, whose continue button starts it, and marks each answer; the remedial round runs the
 * "Remedial" ones behind its splash. The tutorial, an EFMat tutorial, runs only its keyframed
 * intro and logs nothing; the new tutorial's intro makes its activity view, and the splash is the
 * practice's intro alone.
 */
using EFMat;
using TaskPattern;

namespace EFMatCorsi
{
    public class EFMatCorsiAssessmentTaskBuilder : EFMatCorsiBaseTaskBuilder
    {
        protected override ITaskViewElements UseTaskViewElements() { return _viewElements.taskViewElements; }

        protected override GeneralTaskView UseStimulusView() { return new EFMatCorsiStimulusView { stimulusSet = _dataSource.StimulusSet }; }

        protected override ITaskViewElements UseStimulusViewElements() { return _viewElements.stimulusViewElements; }

        protected override GeneralTaskResponseView UseResponseView()
        {
            return new EFMatCorsiResponseView { stimulusSet = _dataSource.StimulusSet, usingDragMode = _taskConfig.usingDragMode };
        }

        protected override ITaskViewElements UseResponseViewElements() { return _viewElements.responseViewElements; }

        protected override EFMatCorsiDataset UseDataset(EFMatCorsiDataSource dataSource) { return dataSource.DatasetWithKey("Assessment"); }

        protected override ITaskItemConfigurator UseItemConfigurator() { return ItemConfiguratorWithKey(_taskConfig.stimType.ToString()); }

        protected override ITaskItemConfiguratorConfig UseTaskItemConfiguratorConfig() { return ItemConfiguratorConfig(UseDataset(_dataSource)); }
    }

    public class EFMatCorsiTaskOnlyTaskBuilder : EFMatCorsiAssessmentTaskBuilder
    {
    }

    public class EFMatCorsiPracticeTaskBuilder : EFMatCorsiAssessmentTaskBuilder
    {
        protected override GeneralTaskView UseStimulusView()
        {
            return new EFMatCorsiStimulusView { stimulusSet = _dataSource.StimulusSet, practiceFeedbackElements = _viewElements.practiceFeedbackElements };
        }

        protected override EFMatCorsiDataset UseDataset(EFMatCorsiDataSource dataSource) { return dataSource.DatasetWithKey("Practice"); }

        protected override ITaskActivity UseTaskIntro() { return new EFMatTutorialActivity(); }

        protected override ITaskViewElements UseTaskIntroViewElements() { return _viewElements.practiceIntroViewElements; }
    }

    public class EFMatCorsiRemedialTaskBuilder : EFMatCorsiPracticeTaskBuilder
    {
        protected override GeneralTask UseTask() { return new EFMatCorsiRemedialTask(); }

        protected override EFMatCorsiDataset UseDataset(EFMatCorsiDataSource dataSource) { return dataSource.DatasetWithKey("Remedial"); }

        protected override ITaskActivity UseTaskIntro() { return null; }
    }

    public class EFMatCorsiTutorialTaskBuilder : EFMatTutorialTaskBuilder
    {
        protected EFMatCorsiTaskControllerViewElements _viewElements => ViewElements as EFMatCorsiTaskControllerViewElements;

        protected override ITaskViewElements UseTaskIntroViewElements() { return _viewElements.tutorialViewElements; }
    }

    public class EFMatCorsiNewTutorialTaskBuilder : EFMatCorsiTutorialTaskBuilder
    {
        protected override ITaskActivity UseTaskIntro() { return new NewEFMatTutorialActivity(); }

        protected override ITaskView UseTaskIntroView() { return new EFMatTutorialActivityView(); }
    }

    public class EFMatCorsiSplashTaskBuilder : EFMatCorsiTutorialTaskBuilder
    {
        protected override ITaskViewElements UseTaskIntroViewElements() { return _viewElements.practiceIntroViewElements; }
    }
}
