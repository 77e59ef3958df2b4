/*
 * Runs the task's stage: the controller has the tasks provider build the stage's tasks and runs
 * them with a RemedialTaskRunner. The provider reads the trials through one data source, which
 * every builder shares, and builds the new tutorial alone, or the task-only task alone, or else
 * the practice (followed by the remedial round, which runs only after a failed practice) and the
 * assessment, as the task config enables them. The practice fails on any trial not answered
 * right. The build compiles this file into the match-to-sample task too, renamed.
 */
using System.Collections.Generic;
using CoreTP;
using EFMat;
using NewMuri.Core;
using TaskPattern;

namespace Chegss
{
    public class ChegssTaskController : CoreTaskController
    {
        protected override ITasksProvider CreateTasksProvider()
        {
            return new ChegssTasksProvider();
        }

        protected override ITaskRunner CreateTaskRunner()
        {
            return new RemedialTaskRunner();
        }
    }

    /// <summary>
    /// The scene's view elements of the task, with the dataset source asset its stage reads.
    /// </summary>
    public class ChegssTaskControllerViewElements : CoreTaskControllerViewElements
    {
        public ChegssDatasetSourceAsset datasetSourceAsset;
    }

    public class ChegssTasksProvider : CoreTasksProvider
    {
        private ChegssTaskConfig _taskConfig => TaskConfig as ChegssTaskConfig;
        private ChegssDataSource _dataSource;

        public override void BuildTasks()
        {
            _tasks = new List<ITask>();
            _dataSource = new ChegssDataSource();
            _dataSource.Configure(new ChegssDataSourceConfig
            {
                datasetSourceAsset = _taskConfig.DatasetSourceAsset,
                SelectorAlgorithm = _taskConfig.itemSelector
            });
            if (_taskConfig.enableNewTutorial)
            {
                BuildTask(new ChegssNewTutorialTaskBuilder());
                return;
            }
            if (_taskConfig.taskOnly)
            {
                BuildTask(new ChegssTaskOnlyTaskBuilder());
                return;
            }
            if (_taskConfig.enablePractice)
            {
                BuildTask(new ChegssPracticeTaskBuilder());
                if (_taskConfig.enableRemedial)
                {
                    BuildTask(new ChegssRemedialTaskBuilder());
                }
            }
            if (_taskConfig.enableAssessment)
            {
                BuildTask(new ChegssAssessmentTaskBuilder());
            }
        }

        /// <summary>
        /// Each builder gets its own shallow copy of the task config, into which it writes its
        /// dataset.
        /// </summary>
        private void BuildTask(CoreTaskBuilder builder)
        {
            builder.DataSource = _dataSource;
            builder.TaskConfig = CoreTPCloneUtil.CtpShallowClone<CoreTaskConfig>(_taskConfig);
            builder.ViewElements = ViewElements;
            Tasks.Add(builder.BuildTask());
        }
    }

    /// <summary>
    /// Fails when any of its trials was not answered right, so the remedial round that follows
    /// it runs.
    /// </summary>
    public class ChegssPracticeTask : ChegssTask, IPracticeTask
    {
        private bool _failedPractice;

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            ITaskTrialResult result = base.EvaluateTrial(trial, trialOutput);
            _failedPractice |= !((GeneralTaskTrialResult)result).isCorrect;
            return result;
        }

        public override ITaskOutput TaskOutput()
        {
            return new EFMatTaskOutput { failedPractice = _failedPractice };
        }
    }

    /// <summary>
    /// Scores like the assessment; the runner runs it only right after a failed practice.
    /// </summary>
    public class ChegssRemedialTask : ChegssTask, IRemedialTask { }
}
