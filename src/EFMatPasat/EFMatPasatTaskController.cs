/*
 * Runs a PASAT stage. Its tasks: the keyframed tutorial, the mock trial, the practice and its
 * remedial round, then the assessment; with taskOnly, the assessment alone. Each is built on a
 * shallow copy of the config, over the cues of its task; the response views take the keys of the
 * scene's keyboard input.
 */
using EFMat;
using TaskPattern;
using UnityEngine;

namespace EFMatPasat
{
    /// <summary>
    /// Hands the PASAT tasks builder its settings. Configure has to run before CreateTasksBuilder
    /// is called, since that method reads the task config and the view elements from _config.
    /// </summary>
    public class EFMatPasatTaskController : EFMatGeneralTaskController
    {
        private EFMatPasatTaskControllerConfig _config;

        /// <summary>
        /// Stores the config and returns this, so the call can be chained onto the constructor, as
        /// the PASAT mode panel does.
        /// </summary>
        public EFMatGeneralTaskController Configure(EFMatPasatTaskControllerConfig config)
        {
            _config = config;
            return this;
        }

        /// <summary>
        /// Each call makes a new builder over the same task config object, so the blocks built from
        /// it all start from that one config.
        /// </summary>
        protected override IEFMatTasksBuilder CreateTasksBuilder()
        {
            return new EFMatPasatTasks { TaskConfig = _config.taskConfg, ViewElements = _config.viewElements };
        }
    }

    public class EFMatPasatTaskControllerConfig
    {
        public EFMatPasatTaskControllerViewElements viewElements;
        public EFMatPasatTaskConfig taskConfg;
    }

    /// <summary>
    /// The scene's parts of a PASAT stage: the task's frame, the number, the answer buttons and
    /// their keys, the tutorial and the mock trial.
    /// </summary>
    public class EFMatPasatTaskControllerViewElements : MonoBehaviour, ITaskViewElements
    {
        public EFMatTaskViewElements taskViewElements;
        public EFMatPasatStimulusViewElements stimulusViewElements;
        public EFMatPasatResponseViewElements responseViewElements;
        public GeneralTaskResponseKeyboardInput keyboardInput;
        public EFMatPasatTutorialViewElements tutorialViewElements;
        public MockTrialActivityViewElements mockTrialActivityViewElements;
        public EFMatPasatMockTrialViewElements mockTrialViewElements;
    }

    public class EFMatPasatTasks : EFMatTasks<EFMatPasatTaskConfig>
    {
        /// <summary>
        /// The assessment is added on every path. With taskOnly, or with every other flag off, it
        /// is the only block; any other blocks are added before it.
        /// </summary>
        protected override void BuildBlocks()
        {
            EFMatPasatTaskConfig c = TaskConfig;
            EFMatPasatTaskControllerViewElements v = ViewElements as EFMatPasatTaskControllerViewElements;
            // ??= keeps a keyboard input config that is already on the task config, and otherwise
            // makes one over the scene's keyboard input. It is set before any block is added, on
            // the config they all start from.
            c.keyboardInputConfig ??= new GeneralTaskResponseKeyboardInputConfig { keyboardInputObject = v.keyboardInput };
            // A new data source is made for each build and configured with no settings. The
            // builders later read cues from it by dataset key.
            DataSource = new EFMatPasatDataSource();
            DataSource.Configure(null);
            if (!c.taskOnly)
            {
                // Both intros run on a fresh tutorial task: the keyframed tutorial first, then the
                // mock trial with its own provider and view elements.
                if (c.enableTutorial)
                {
                    AddIntro(new EFMatPasatTutorialTask(), new EFMatPasatTutorialActivity(), new EFMatTroActivityConfig { activityViewElements = v.tutorialViewElements });
                    AddIntro(new EFMatPasatTutorialTask(), new EFMatPasatMockTrialActivityProivder(), new MockTrialActivityConfig
                    {
                        activityViewElements = v.mockTrialActivityViewElements,
                        mockTrialProvider = new EFMatPasatMockTrialProvider(),
                        mockTrialViewElements = v.mockTrialViewElements
                    });
                }
                if (c.enablePractice)
                {
                    Add(new EFMatPasatPracticeTaskBuilder());
                    // This check is nested inside the practice check, so remedial is added only
                    // together with practice; enableRemedial alone adds nothing.
                    if (c.enableRemedial)
                    {
                        Add(new EFMatPasatRemedialTaskBuilder());
                    }
                }
            }
            Add(new EFMatPasatBaseTaskBuilder());
        }
    }

    /// <summary>
    /// Assembles the assessment from the PASAT task, views, responder, loggers, accumulator and
    /// item configurator. The practice and remedial builders reuse all of it and override only the
    /// dataset key, the task and, for practice, the response view.
    /// </summary>
    public class EFMatPasatBaseTaskBuilder : EFMatTaskBuilder
    {
        protected EFMatPasatTaskControllerViewElements _viewElements => ViewElements as EFMatPasatTaskControllerViewElements;
        protected EFMatPasatTaskConfig _taskConfig => TaskConfig as EFMatPasatTaskConfig;

        protected virtual string DatasetKey => "assessment";

        protected override GeneralTask UseTask() { return new EFMatPasatTask(); }

        protected override GeneralTaskView UseTaskView() { return new EFMatPasatTaskView(); }

        protected override ITaskViewElements UseTaskViewElements() { return _viewElements.taskViewElements; }

        protected override GeneralTaskView UseStimulusView() { return new EFMatPasatStimulusView(); }

        protected override ITaskViewElements UseStimulusViewElements() { return _viewElements.stimulusViewElements; }

        protected override GeneralTaskResponseView UseResponseView() { return new EFMatPasatResponseView(); }

        protected override ITaskViewElements UseResponseViewElements() { return _viewElements.responseViewElements; }

        protected override GeneralTaskResponder UseResponder() { return new EFMatPasatResponder(); }

        /// <summary>
        /// The timing config is cast with as, so a timing config of another type reaches the
        /// responder as null.
        /// </summary>
        protected override GeneralTaskResponderConfig UseResponderConfig(ITaskTimingConfig timingConfig = null)
        {
            return new EFMatPasatResponderConfig { timingConfig = timingConfig as EFMatPasatTimingConfig };
        }

        protected override GeneralTaskTrialLogger UseTrialLogger() { return new EFMatPasatTrialLogger(); }

        protected override GeneralTaskSummaryLogger UseSummaryLogger() { return new EFMatPasatSummaryLogger(); }

        protected override GeneralTaskAccumulator UseAccumulator() { return new EFMatPasatAccumulator(); }

        protected override ITaskItemConfigurator UseItemConfigurator() { return new EFMatPasatItemConfigurator(); }

        /// <summary>
        /// Because DatasetKey is virtual, this one method serves all three builders: the practice
        /// builder reads Cues("practice") and the remedial one Cues("remedial"). The sum range is
        /// taken from the task config unchanged.
        /// </summary>
        protected override ITaskItemConfiguratorConfig UseTaskItemConfiguratorConfig()
        {
            return new EFMatPasatItemConfiguratorConfig
            {
                cues = (DataSource as EFMatPasatDataSource).Cues(DatasetKey),
                minSum = _taskConfig.minSum,
                maxSum = _taskConfig.maxSum
            };
        }
    }

    public class EFMatPasatPracticeTaskBuilder : EFMatPasatBaseTaskBuilder
    {
        protected override string DatasetKey => "practice";

        protected override GeneralTask UseTask() { return new EFMatPasatPracticeTask(); }

        protected override GeneralTaskResponseView UseResponseView() { return new EFMatPasatPracticeResponseView(); }
    }

    /// <summary>
    /// Derives from the practice builder, so it keeps the practice response view while swapping in
    /// its own task and dataset key.
    /// </summary>
    public class EFMatPasatRemedialTaskBuilder : EFMatPasatPracticeTaskBuilder
    {
        protected override string DatasetKey => "remedial";

        protected override GeneralTask UseTask() { return new EFMatPasatRemedialTask(); }
    }
}
