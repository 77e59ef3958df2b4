/*
 * Runs a fluency stage. Its tasks: the keyframed tutorial and the mock trial (unless the config
 * skips its screen), the practice and its remedial round, then the timed assessment; with
 * taskOnly, the assessment alone. Each is built on a shallow copy of the config.
 */
using EFMat;
using NewMuri;
using TaskPattern;
using UnityEngine;

namespace EFMatFluency
{
    public class EFMatFluencyTaskController : EFMatGeneralTaskController
    {
        private EFMatFluencyTaskControllerConfig _config;

        public EFMatGeneralTaskController Configure(EFMatFluencyTaskControllerConfig config)
        {
            _config = config;
            return this;
        }

        protected override IEFMatTasksBuilder CreateTasksBuilder()
        {
            return new EFMatFluencyTasks { TaskConfig = _config.taskConfg, ViewElements = _config.viewElements };
        }
    }

    public class EFMatFluencyTaskControllerConfig
    {
        public EFMatFluencyTaskControllerViewElements viewElements;
        public EFMatFluencyTaskConfig taskConfg;
    }

    /// <summary>
    /// The scene's parts of a fluency stage: the task's frame (its countdown, the equation and the
    /// number pad), the practice marks, the tutorial and the mock trial.
    /// </summary>
    public class EFMatFluencyTaskControllerViewElements : MonoBehaviour, ITaskViewElements
    {
        public EFMatFluencyTaskViewElements taskViewElements;
        public EFMatPracticeFeedbackViewElements practiceFeedbackElements;
        public MuriFeedbackViewElements feedbackElements;
        public EFMatFluencyTutorialViewElements tutorialViewElements;
        public MockTrialActivityViewElements mockTrialActivityViewElements;
        public EFMatFluencyMockTrialViewElements mockTrialViewElements;
    }

    public class EFMatFluencyTasks : EFMatTasks<EFMatFluencyTaskConfig>
    {
        protected override void BuildBlocks()
        {
            EFMatFluencyTaskConfig c = TaskConfig;
            EFMatFluencyTaskControllerViewElements v = ViewElements as EFMatFluencyTaskControllerViewElements;
            EFMatFluencyDataSource dataSource = new EFMatFluencyDataSource();
            dataSource.Configure(new EFMatFluencyDataSourceConfig { datasetList = c.datasetList });
            DataSource = dataSource;
            if (!c.taskOnly)
            {
                if (c.enableTutorial)
                {
                    AddIntro(new EFMatFluencyTutorialTask(), new EFMatFluencyTutorialActivity(), new EFMatTroActivityConfig { activityViewElements = v.tutorialViewElements });
                }
                if (c.enablePractice)
                {
                    if (!c.skipScreens.HasFlag(EFMatFluencyTaskConfig.SkipScreens.MockTrialIntro))
                    {
                        AddIntro(new EFMatFluencyTutorialTask(), new EFMatFluencyMockTrialActivityProivder(), new MockTrialActivityConfig
                        {
                            activityViewElements = v.mockTrialActivityViewElements,
                            mockTrialProvider = new EFMatFluencyMockTrialProvider(),
                            mockTrialViewElements = v.mockTrialViewElements
                        });
                    }
                    Add(new EFMatFluencyPracticeTaskBuilder());
                    if (c.enableRemedial && c.usingRemedial)
                    {
                        Add(new EFMatFluencyRemedialTaskBuilder());
                    }
                }
            }
            if (c.enableAssessment)
            {
                Add(new EFMatFluencyBaseTaskBuilder());
            }
        }
    }
}
