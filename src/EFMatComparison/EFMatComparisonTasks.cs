/*
 * Builds a comparison stage's tasks from one config, over one data source: a single task-only
 * block, or the tutorial, practice and remedial the config enables, then the assessment. The
 * magnitude task runs each of them, on a shallow copy of the config.
 */
using System.Collections.Generic;
using EFMat;
using EFMatMagnitude;
using TaskPattern;

namespace EFMatComparison
{
    public class EFMatComparisonTasks : IEFMatTasksBuilder
    {
        public EFMatComparisonTaskConfig TaskConfig { get; set; }
        public EFMatComparisonTaskControllerViewElements ViewElements { protected get; set; }
        public EFMatMagnitudeDataSource DataSource { get; private set; }

        private List<ITask> _tasks;
        public List<ITask> Tasks => _tasks;
        /// <summary>
        /// Zero until BuildTasks has run, since _tasks stays null until then.
        /// </summary>
        public int Count => _tasks != null ? _tasks.Count : 0;

        public void BuildTasks()
        {
            _tasks = new List<ITask>();
            // One data source serves every block of the stage; it is configured with the whole
            // stage config before any Add, because Add hands this same instance to each builder.
            DataSource = CreateDataSource();
            DataSource.Configure(new EFMatMagnitudeDataSourceConfig { taskConfig = TaskConfig });

            // A task-only type builds just its own blocks and returns, ignoring the enable flags:
            // PracticeAndRemedial gives two tasks even with enableRemedial false. Only None falls
            // through to the flag-driven sequence below.
            switch (TaskConfig.taskOnlyType)
            {
                case EFMatComparisonTaskConfig.TaskOnlyType.Practice:
                    Add(new EFMatMagnitudePracticeTaskBuilder());
                    return;
                case EFMatComparisonTaskConfig.TaskOnlyType.PracticeAndRemedial:
                    Add(new EFMatMagnitudePracticeTaskBuilder());
                    Add(new EFMatMagnitudeRemedialTaskBuilder());
                    return;
                case EFMatComparisonTaskConfig.TaskOnlyType.Assessment:
                    Add(new EFMatMagnitudeAssessmentTaskBuilder());
                    return;
            }
            if (TaskConfig.enableTutorial)
            {
                Add(new EFMatMagnitudeTutorialTaskBuilder());
            }
            if (TaskConfig.enablePractice)
            {
                Add(new EFMatMagnitudePracticeTaskBuilder());
                // Remedial needs enablePractice, enableRemedial and usingRemedial together; with
                // practice off, no remedial block is built either.
                if (TaskConfig.enableRemedial && TaskConfig.usingRemedial)
                {
                    Add(new EFMatMagnitudeRemedialTaskBuilder());
                }
            }
            // Under None the assessment is added last on every path, so that run always ends with
            // it.
            Add(new EFMatMagnitudeAssessmentTaskBuilder());
        }

        /// <summary>
        /// Subclasses override this to supply another data source; BuildTasks configures whatever
        /// comes back.
        /// </summary>
        protected virtual EFMatMagnitudeDataSource CreateDataSource()
        {
            return new EFMatMagnitudeDataSource();
        }

        private void Add(EFMatTaskBuilder builder)
        {
            builder.DataSource = DataSource;
            builder.TaskConfig = EFMatCloneUtil.ShallowClone(TaskConfig);
            builder.ViewElements = ViewElements;
            // Builders get no builder config here; a task's data, settings and scene parts come
            // only from the three assignments above.
            builder.BuilderConfig = null;
            _tasks.Add(builder.BuildTask());
        }
    }
}
