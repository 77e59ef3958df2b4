/*
 * Assembles each go/no-go task from its parts with GeneralTaskBuilder and runs the list through
 * RemedialTaskRunner, whose callback reports this controller to done. Configure must come before
 * Begin, since BuildTask reads _config. Every task shares one set of view elements and the stage's
 * timing config, but each task gets its own dataset, and Begin rebuilds the list on every call.
 */
using System;
using System.Collections.Generic;
using JALVOTIA;
using JALVOTIA.Core;
using TaskPattern;
using UnityEngine;

namespace GoNoGo
{
    /// <summary>
    /// Builds the stage's tasks (the practice and its remedial, when enabled, then the assessment)
    /// and runs them in order, the remedial only after a failed practice.
    /// </summary>
    public class GoNoGoTaskController : ITaskController
    {
        private GoNoGoTaskControllerConfig _config;

        /// <summary>
        /// The tasks of the last Begin, in the order they run.
        /// </summary>
        public List<ITask> Tasks { get; } = new List<ITask>();

        public GoNoGoTaskController Configure(GoNoGoTaskControllerConfig config)
        {
            _config = config;
            return this;
        }

        public void Begin(Action<ITaskController> done)
        {
            // Cleared so that a repeated Begin does not append to the tasks of the previous one.
            Tasks.Clear();
            // The remedial is added only after a practice, so EnableRemedial on its own adds
            // nothing.
            if (_config.taskConfig.EnablePractice)
            {
                Tasks.Add(BuildTask(new GoNoGoPracticeTask(), true));
                if (_config.taskConfig.EnableRemedial)
                {
                    Tasks.Add(BuildTask(new GoNoGoRemedialTask(), true));
                }
            }
            Tasks.Add(BuildTask(new GoNoGoTask(), false));
            new RemedialTaskRunner().Run(Tasks, () => done?.Invoke(this));
        }

        private ITask BuildTask(GoNoGoTask task, bool practice)
        {
            GoNoGoTaskConfig config = _config.taskConfig;
            // viewElements must be a GoNoGoTaskControllerViewElements, or this cast throws.
            GoNoGoTaskViewElements elements = ((GoNoGoTaskControllerViewElements)_config.viewElements).taskViewElements;
            // This is set on the shared feedback elements, so each build writes the same timing
            // config again.
            elements.feedbackViewElements.timingConfig = config.TimingConfig;
            // One configurator goes to both the builder and the trial logger, so both refer to the
            // same instance.
            var itemConfigurator = new GoNoGoTaskItemConfigurator();
            // The practice flag picks the dataset. The practice and the remedial take the file's
            // practice trials in order, each once; the assessment uses the stage's item selector
            // and trial count.
            return new GeneralTaskBuilder()
                .SetTask(task)
                .SetAlgorithm(new InfiniteSequenceAlgorithm())
                .SetTaskConfig(config)
                .SetTaskView(new GoNoGoTaskView())
                .SetTaskViewElements(elements)
                .SetTrial(new GoNoGoTaskTrial())
                .SetResponseView(new GoNoGoTaskResponseView())
                .SetResponseViewElements(elements)
                .SetResponder(new GoNoGoTaskResponder())
                .SetResponderConfig(new GoNoGoTaskResponderConfig { timingConfig = config.TimingConfig })
                .SetItemConfigurator(itemConfigurator)
                .SetItemConfiguratorConfig(new GoNoGoTaskItemConfiguratorConfig { Dataset = new GoNoGoTaskDataset(config, practice) })
                .SetTrialLogger(new GoNoGoTaskTrialLogger(config.StageInfo, config.AssessmentInfo, config.ScriptContext) { ItemConfigurator = itemConfigurator })
                .SetSummaryLogger(new GoNoGoTaskSummaryLogger(config.StageInfo, config.AssessmentInfo, config.ScriptContext, config))
                .SetAccumulator(new GoNoGoTaskAccumulator())
                .Build();
        }
    }

    public class GoNoGoTaskControllerConfig
    {
        public MonoBehaviour viewElements;
        public GoNoGoTaskConfig taskConfig;
    }

    public class GoNoGoTaskControllerViewElements : MonoBehaviour
    {
        public DatasetSourceAssetSet datasetSourceAssetSet;
        public GoNoGoTaskViewElements taskViewElements;
    }
}
