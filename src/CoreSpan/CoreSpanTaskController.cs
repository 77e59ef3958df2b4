/*
 * Runs a span stage. It builds, each on its own copy of the config and over its own dataset: in
 * tutorial mode the tutorial's sequences; the practice, and the remedial round that follows a
 * failed one; and the adaptive assessment, as the task-only type and the flags enable. A task
 * without sequences is left out. The difficulty algorithm starts once, before the tasks.
 */
using System.Collections.Generic;
using EFMat;
using TaskPattern;
using UnityEngine;

namespace CoreSpan
{
    /// <summary>
    /// CreateTasksBuilder hands out this object, so BuildTasks here is what fills Tasks; it reads
    /// _config, so Configure has to run before it.
    /// </summary>
    public class CoreSpanTaskController : EFMatGeneralTaskController, IEFMatTasksBuilder
    {
        /// <summary>
        /// Set by Configure and read by BuildTasks and Add; its taskConfig is the template that
        /// each task's config is copied from.
        /// </summary>
        protected CoreSpanTaskControllerConfig _config;

        public List<ITask> Tasks { get; private set; }
        /// <summary>
        /// Stays 0 until BuildTasks runs, since Tasks is null before then.
        /// </summary>
        public int Count => Tasks != null ? Tasks.Count : 0;

        /// <summary>
        /// The assessment, null when none runs.
        /// </summary>
        protected CoreSpanTask Assessment { get; private set; }

        /// <summary>
        /// Only stores the config and returns this for chaining; nothing is built here.
        /// </summary>
        public EFMatGeneralTaskController Configure(CoreSpanTaskControllerConfig config)
        {
            _config = config;
            return this;
        }

        protected override IEFMatTasksBuilder CreateTasksBuilder()
        {
            return this;
        }

        public void BuildTasks()
        {
            CoreSpanTaskConfig c = _config.taskConfig;
            CoreSpanTaskConfig.TaskOnlyType only = c.taskOnlyType;
            // A new list on each call, so calling BuildTasks again drops the tasks built before.
            Tasks = new List<ITask>();
            // Runs before any task is added, even when only practice is built and the assessment
            // that uses the algorithm never is.
            InitializeAlgorithm(c);
            // The tutorial reuses the practice task and views, fed with the tutorial's own
            // sequence string, and only when no task-only type is set.
            if (c.tutorialMode && only == CoreSpanTaskConfig.TaskOnlyType.None)
            {
                Add(new CoreSpanPracticeTask(), new CoreSpanDataset(c.customTutorialTrials), new CoreSpanPracticeResponseView());
            }
            // && binds tighter than ||, so the last clause reads (None && enablePractice); for
            // example, Measurement with enablePractice true builds no practice.
            if (only == CoreSpanTaskConfig.TaskOnlyType.Practice || only == CoreSpanTaskConfig.TaskOnlyType.PracticeRemedial ||
                only == CoreSpanTaskConfig.TaskOnlyType.None && c.enablePractice)
            {
                Add(new CoreSpanPracticeTask(), new CoreSpanDataset(c.customPracticeTrials), new CoreSpanPracticeResponseView());
                // PracticeRemedial forces the remedial round whatever the flags say; with None,
                // both enableRemedial and usingRemedial must be true. It is added after the
                // practice, so it comes later in the list.
                if (only == CoreSpanTaskConfig.TaskOnlyType.PracticeRemedial ||
                    only == CoreSpanTaskConfig.TaskOnlyType.None && c.enableRemedial && c.usingRemedial)
                {
                    Add(new CoreSpanRemedialTask(), new CoreSpanDataset(c.customRemedialTrials), new CoreSpanRemedialResponseView());
                }
            }
            if (only == CoreSpanTaskConfig.TaskOnlyType.None || only == CoreSpanTaskConfig.TaskOnlyType.Measurement)
            {
                // Assessment is set before Add, so it is non-null even when Add leaves the task
                // out for having no trials.
                Assessment = new CoreSpanTask();
                Add(Assessment, new CoreSpanDataset(c.difficultyAlgorithm, c.sequencesType, _config.viewElements.stimulusSet), new CoreSpanResponseView());
            }
        }

        /// <summary>
        /// Virtual so a subclass can change the start-up; a null algorithm is skipped.
        /// </summary>
        protected virtual void InitializeAlgorithm(CoreSpanTaskConfig taskConfig)
        {
            taskConfig.difficultyAlgorithm?.Initialize();
        }

        private void Add(CoreSpanTask task, CoreSpanDataset dataset, CoreSpanResponseView responseView)
        {
            // A dataset without trials adds nothing, so Tasks can hold fewer tasks than the flags
            // enable.
            if (!dataset.HasTrials)
            {
                return;
            }
            // The copy lets each task carry its own dataset without changing _config.taskConfig.
            CoreSpanTaskConfig config = EFMatCloneUtil.ShallowClone(_config.taskConfig);
            config.dataset = dataset;
            // Null when TimingConfig is not a CoreSpanTimingConfig, and it is passed on unchecked
            // to both views.
            CoreSpanTimingConfig timing = config.TimingConfig as CoreSpanTimingConfig;
            CoreSpanTaskControllerViewElements elements = _config.viewElements;
            responseView.SetConfig(new CoreSpanResponseViewConfig { backSpaceLimit = config.backSpaceLimit, timingConfig = timing });
            // Each task gets fresh parts and its own InfiniteSequenceAlgorithm; only the view
            // elements and stimulus set are shared between tasks. Tasks that are
            // CoreSpanPracticeTask get the practice stimulus view.
            Tasks.Add(new GeneralTaskBuilder()
                .SetTask(task)
                .SetTaskConfig(config)
                .SetAlgorithm(new InfiniteSequenceAlgorithm())
                .SetTaskView(new CoreSpanTaskView())
                .SetTaskViewElements(elements.taskViewElements)
                .SetTrial(new GeneralTaskTrial())
                .SetStimulusView(task is CoreSpanPracticeTask ? new CoreSpanPracticeStimulusView { timingConfig = timing } : new CoreSpanStimulusView { timingConfig = timing })
                .SetStimulusViewElements(elements.stimulusViewElements)
                .SetResponseView(responseView)
                .SetResponseViewElements(elements.responseViewElements)
                .SetResponder(new GeneralTaskResponder())
                .SetItemConfigurator(new CoreSpanItemConfigurator())
                .SetItemConfiguratorConfig(new CoreSpanItemConfiguratorConfig { dataset = dataset, stimulusSet = elements.stimulusSet })
                .SetTrialLogger(new CoreSpanTrialLogger())
                .SetSummaryLogger(new CoreSpanSummaryLogger())
                .SetAccumulator(new CoreSpanAccumulator())
                .Build());
        }
    }

    public class CoreSpanTaskControllerConfig
    {
        public CoreSpanTaskControllerViewElements viewElements;
        public CoreSpanTaskConfig taskConfig;
    }

    /// <summary>
    /// Scene references used by every built task; its stimulusSet also feeds the assessment's
    /// dataset.
    /// </summary>
    public class CoreSpanTaskControllerViewElements : MonoBehaviour, ITaskViewElements
    {
        public EFMatTaskViewElements taskViewElements;
        public CoreSpanStimulusViewElements stimulusViewElements;
        public CoreSpanResponseViewElements responseViewElements;
        public CoreSpanStimulusSet stimulusSet;
    }
}
