/*
 * Builds the ordered list of block-tapping task blocks from one config. It first creates a shared
 * data source, then adds a new-tutorial block if enabled. After that it adds either a single
 * task-only combination or the standard tutorial, practice and remedial chain. Each block is made
 * by its own builder from a cloned config, the same data source and the same view elements, and
 * blocks appear in the list in the order they are added. AssessmentTask and TaskOnlyTask point at
 * the last block added by the relevant path, so callers can reach it directly.
 */
using System.Collections.Generic;
using System.Linq;

using EFMat;
using TaskPattern;

namespace EFMatCorsi
{
    public class EFMatCorsiTasks : IEFMatTasksBuilder
    {
        public EFMatCorsiTaskConfig TaskConfig { get; set; }
        /// <summary>
        /// Can be set from outside but not read from outside. It is passed to every builder, and
        /// its stimulus sets feed the data source.
        /// </summary>
        public EFMatCorsiTaskControllerViewElements ViewElements { protected get; set; }

        public EFMatCorsiTask PracticeTask { get; private set; }
        public EFMatCorsiTask RemedialTask { get; private set; }
        public EFMatCorsiTask AssessmentTask { get; private set; }
        public EFMatCorsiTask TaskOnlyTask { get; private set; }

        /// <summary>
        /// Null until BuildTasks runs. Count returns 0 in that case instead of throwing.
        /// </summary>
        private List<ITask> _tasks;
        public List<ITask> Tasks => _tasks;
        public int Count => _tasks != null ? _tasks.Count : 0;
        public EFMatCorsiDataSource DataSource { get; set; }

        /// <summary>
        /// TaskConfig and ViewElements must be set first, because CreateDataSource reads both. Each
        /// call starts a new list and a new data source.
        /// </summary>
        public void BuildTasks()
        {
            _tasks = new List<ITask>();
            CreateDataSource();

            // The new tutorial is always the first block when it is enabled, whichever path
            // follows.
            if (TaskConfig.enableNewTutorial)
            {
                BuildNewTutorial();
            }

            // Any task-only type other than None bypasses the tutorial, practice and remedial
            // flags entirely. A value not listed below adds no block.
            if (TaskConfig.taskOnlyType != EFMatCorsiTaskConfig.TaskOnlyType.None)
            {
                if (TaskConfig.taskOnlyType == EFMatCorsiTaskConfig.TaskOnlyType.Practice)
                {
                    BuildPracticeOnly();
                }
                else if (TaskConfig.taskOnlyType == EFMatCorsiTaskConfig.TaskOnlyType.PracticeAndRemedial)
                {
                    BuildPracticeAndRemedialOnly();
                }
                else if (TaskConfig.taskOnlyType == EFMatCorsiTaskConfig.TaskOnlyType.Assessment)
                {
                    BuildTaskOnly();
                }
            }
            else
            {
                if (TaskConfig.enableTutorial)
                {
                    BuildTutorial();
                }
                if (TaskConfig.enablePractice)
                {
                    BuildPractice();
                    // Remedial is built only after practice, so enabling remedial without practice
                    // adds nothing.
                    if (TaskConfig.enableRemedial)
                    {
                        BuildRemedial();
                    }
                }
            }
        }

        /// <summary>
        /// Practice without its intro as the only block, exposed through AssessmentTask.
        /// </summary>
        private void BuildPracticeOnly()
        {
            _tasks.Add(
                new EFMatCorsiPracticeOnlyTaskBuilder
                {
                    DataSource = DataSource,
                    TaskConfig = ShallowCloneConfig(TaskConfig),
                    ViewElements = ViewElements,
                    BuilderConfig = null // builder needs a fresh copy of the view elements
                }.BuildTask()
            );

            AssessmentTask = LastTask();
        }

        /// <summary>
        /// Adds practice and then remedial, both without intros, in that order.
        /// </summary>
        private void BuildPracticeAndRemedialOnly()
        {
            _tasks.Add(
                new EFMatCorsiPracticeOnlyTaskBuilder
                {
                    DataSource = DataSource,
                    TaskConfig = ShallowCloneConfig(TaskConfig),
                    ViewElements = ViewElements,
                    BuilderConfig = null
                }.BuildTask()
            );
            AssessmentTask = LastTask();
            _tasks.Add(
                new EFMatCorsiRemedialOnlyTaskBuilder
                {
                    DataSource = DataSource,
                    TaskConfig = ShallowCloneConfig(TaskConfig),
                    ViewElements = ViewElements,
                    BuilderConfig = null
                }.BuildTask()
            );

            // After both additions, AssessmentTask points at the remedial block, replacing the
            // practice block assigned just above.
            AssessmentTask = LastTask();
        }

        private void BuildTaskOnly()
        {
            _tasks.Add(
                new EFMatCorsiTaskOnlyTaskBuilder
                {
                    DataSource = DataSource,
                    TaskConfig = ShallowCloneConfig(TaskConfig),
                    ViewElements = ViewElements,
                    BuilderConfig = null // builder needs a fresh copy of the view elements
                }.BuildTask()
            );

            // Only the assessment task-only path sets TaskOnlyTask.
            TaskOnlyTask = LastTask();
        }

        /// <summary>
        /// Adds a splash block built the same way as the others, without setting any of the task
        /// properties.
        /// </summary>
        private void BuildSplash()
        {
            _tasks.Add(
                new EFMatCorsiSplashTaskBuilder
                {
                    DataSource = DataSource,
                    TaskConfig = ShallowCloneConfig(TaskConfig),
                    ViewElements = ViewElements,
                    BuilderConfig = null // builder needs a fresh copy of the view elements
                }.BuildTask()
            );
        }

        private void BuildTutorial()
        {
            _tasks.Add(
                new EFMatCorsiTutorialTaskBuilder
                {
                    DataSource = DataSource,
                    TaskConfig = ShallowCloneConfig(TaskConfig),
                    ViewElements = ViewElements,
                    BuilderConfig = null // builder needs a fresh copy of the view elements
                }.BuildTask()
            );
        }

        private void BuildNewTutorial()
        {
            _tasks.Add(
                new EFMatCorsiNewTutorialTaskBuilder
                {
                    DataSource = DataSource,
                    TaskConfig = ShallowCloneConfig(TaskConfig),
                    ViewElements = ViewElements,
                    BuilderConfig = null // builder needs a fresh copy of the view elements
                }.BuildTask()
            );
        }

        private void BuildPractice()
        {
            _tasks.Add(
                new EFMatCorsiPracticeTaskBuilder
                {
                    DataSource = DataSource,
                    TaskConfig = ShallowCloneConfig(TaskConfig),
                    ViewElements = ViewElements,
                    BuilderConfig = null // builder needs a fresh copy of the view elements
                }.BuildTask()
            );

            // Practice becomes AssessmentTask, and is replaced by the remedial block when one
            // follows.
            AssessmentTask = LastTask();
        }

        private void BuildRemedial()
        {
            _tasks.Add(
                new EFMatCorsiRemedialTaskBuilder
                {
                    DataSource = DataSource,
                    TaskConfig = ShallowCloneConfig(TaskConfig),
                    ViewElements = ViewElements,
                    BuilderConfig = null // builder needs a fresh copy of the view elements
                }.BuildTask()
            );

            AssessmentTask = LastTask();
        }

        /// <summary>
        /// Adds an assessment block built like the others. Unlike practice, it sets no task
        /// property.
        /// </summary>
        private void BuildAssessment()
        {
            _tasks.Add(
                new EFMatCorsiAssessmentTaskBuilder
                {
                    DataSource = DataSource,
                    TaskConfig = ShallowCloneConfig(TaskConfig),
                    ViewElements = ViewElements,
                    BuilderConfig = null // builder needs a fresh copy of the view elements
                }.BuildTask()
            );
        }

        /// <summary>
        /// Null if the last block is not an EFMatCorsiTask. Last throws on an empty list, but every
        /// caller has just added a block.
        /// </summary>
        private EFMatCorsiTask LastTask()
        {
            return _tasks.Last() as EFMatCorsiTask;
        }

        /// <summary>
        /// Copies the stage flags, task-only type, difficulty and sequence settings, and fixed
        /// trial settings into one data source shared by every builder. The dataset's stim type is
        /// always SmallGopher, while the top-level stimType comes from the config.
        /// </summary>
        protected void CreateDataSource()
        {
            EFMatCorsiDataSource ds = new EFMatCorsiDataSource();
            ds.Configure(new EFMatCorsiDataSourceConfig()
            {
                taskOnlyType = TaskConfig.taskOnlyType,
                corsiDatasetConfig = new EFMatCorsiDatasetConfig()
                {
                    DifficultyAlgorithm = TaskConfig.difficultyAlgorithm,
                    SequenceType = TaskConfig.sequencesType,
                    StimType = EFMatCorsiDatasetItem.StimType.SmallGopher
                },
                enableNewTutorial = TaskConfig.enableNewTutorial,
                enableTutorial = TaskConfig.enableTutorial,
                enablePractice = TaskConfig.enablePractice,
                enableRemedial = TaskConfig.enableRemedial,
                fixedPracticeTrials = TaskConfig.fixedPracticeTrials,
                fixedRemedialTrials = TaskConfig.fixedRemedialTrials,
                stimulusSets = ViewElements.stimulusSets,
                stimType = TaskConfig.stimType,
            });

            DataSource = ds;
        }

        /// <summary>
        /// Virtual, so subclasses can change how each block's config copy is made.
        /// </summary>
        protected virtual EFMatCorsiTaskConfig ShallowCloneConfig(EFMatCorsiTaskConfig taskConfig)
        {
            return EFMatCloneUtil.ShallowClone(taskConfig);
        }
    }
}
