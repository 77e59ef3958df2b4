/*
 * Runs an n-back stage. The difficulty algorithm starts, from its saved state where there is one,
 * and the tasks are built on the stage's config: in tutorial mode the tutorial's stream; the
 * practice, and the remedial round that follows a failed one; and the adaptive assessment, as the
 * task-only type and the flags enable. A fixed stream without pictures is left out. Its output:
 * the assessment's errors, the N the algorithm ended at and the highest N reached.
 */
using System;
using System.Collections.Generic;
using Algorithm.AdaptiveDifficultyAlgorithm;
using EFMat;
using TaskPattern;
using UnityEngine;

namespace CoreNBack
{
    /// <summary>
    /// Builds the stage's tasks in run order (tutorial, practice, remedial, assessment) and is its
    /// own tasks builder, so each task shares the one config object and its difficulty algorithm.
    /// </summary>
    public class CoreNBackTaskController : EFMatGeneralTaskController, IEFMatTasksBuilder
    {
        protected CoreNBackTaskControllerConfig _config;
        private CoreNBackTask _assessment;

        public List<ITask> Tasks { get; private set; }
        /// <summary>
        /// Zero until BuildTasks has made the list.
        /// </summary>
        public int Count => Tasks != null ? Tasks.Count : 0;

        /// <summary>
        /// Must be called before BuildTasks, which reads _config; returns the controller so calls
        /// can chain.
        /// </summary>
        public EFMatGeneralTaskController Configure(CoreNBackTaskControllerConfig config)
        {
            _config = config;
            return this;
        }

        /// <summary>
        /// The base controller's builder is this object, so the task list comes from BuildTasks
        /// below.
        /// </summary>
        protected override IEFMatTasksBuilder CreateTasksBuilder()
        {
            return this;
        }

        public void BuildTasks()
        {
            CoreNBackTaskConfig c = _config.taskConfig;
            CoreNBackTaskConfig.TaskOnlyType only = c.taskOnlyType;
            Tasks = new List<ITask>();
            // Initialize runs before any restore, so a saved state replaces the fresh starting
            // state and not the other way round.
            c.difficultyAlgorithm.Initialize();
            // A null saved state, or an algorithm that cannot be serialized, leaves the algorithm
            // at its initialized state.
            if (!c.serializedAlgorithmState.IsNull && c.difficultyAlgorithm is ISerializableAdaptiveDifficultyAlgorithm algorithm)
            {
                algorithm.DeserializeState(c.serializedAlgorithmState, true);
            }
            // The tutorial runs only when no task-only type is set, even if tutorialMode is on.
            if (c.tutorialMode && only == CoreNBackTaskConfig.TaskOnlyType.None)
            {
                Add(new CoreNBackPracticeTask(), c.fixedTutorialTrials);
            }
            // && binds tighter than ||, so Practice and PracticeAndRemedial always add the
            // practice, while None adds it only with enablePractice.
            if (only == CoreNBackTaskConfig.TaskOnlyType.Practice || only == CoreNBackTaskConfig.TaskOnlyType.PracticeAndRemedial ||
                only == CoreNBackTaskConfig.TaskOnlyType.None && c.enablePractice)
            {
                Add(new CoreNBackPracticeTask(), c.fixedPracticeTrials);
                // The remedial round is reachable only inside the practice branch: Practice alone
                // never adds it, and None needs both enablePractice and enableRemedial.
                if (only == CoreNBackTaskConfig.TaskOnlyType.PracticeAndRemedial || only == CoreNBackTaskConfig.TaskOnlyType.None && c.enableRemedial)
                {
                    Add(new CoreNBackRemedialTask(), c.fixedRemedialTrials);
                }
            }
            // The assessment comes last and is kept in _assessment for TaskOutput; it has no fixed
            // stream.
            if (only == CoreNBackTaskConfig.TaskOnlyType.None || only == CoreNBackTaskConfig.TaskOnlyType.Assessment)
            {
                _assessment = new CoreNBackTask();
                Add(_assessment, null);
            }
        }

        public ITaskOutput TaskOutput()
        {
            // Every task was built on the same config, so this is the algorithm's N after all
            // tasks have run.
            int difficulty = _config.taskConfig.difficultyAlgorithm.Difficulty;
            // With no assessment, errors are 0 and the highest N is the current one; with an
            // assessment that reached 4 and an algorithm now at 3, HighestDifficulty is 4.
            return new CoreNBackTaskOutput
            {
                ErrorCount = _assessment?.ErrorCount ?? 0,
                CurrentDifficulty = difficulty,
                HighestDifficulty = Math.Max(_assessment?.HighestDifficulty ?? 0, difficulty)
            };
        }

        private void Add(CoreNBackTask task, List<int> fixedTrials)
        {
            // A practice task with a null or empty fixed stream is skipped; the assessment, a
            // plain CoreNBackTask, always passes.
            if (task is CoreNBackPracticeTask && (fixedTrials == null || fixedTrials.Count == 0))
            {
                return;
            }
            CoreNBackTaskConfig config = _config.taskConfig;
            CoreNBackTaskControllerViewElements elements = _config.viewElements;
            // The task gets its stream and the picture list before Build, so both are set when it
            // runs.
            task.fixedTrials = fixedTrials;
            task.stimuli = elements.stimuli;
            // Each task gets new views, trial, responder, loggers and accumulator but the shared
            // config; TimingConfig must be a CoreNBackTimingConfig for the response timeout to be
            // read.
            Tasks.Add(new GeneralTaskBuilder()
                .SetTask(task)
                .SetTaskConfig(config)
                .SetAlgorithm(new InfiniteSequenceAlgorithm())
                .SetTaskView(new EFMatTaskView())
                .SetTaskViewElements(elements.taskViewElements)
                .SetTrial(new GeneralTaskTrial())
                .SetStimulusView(new CoreNBackStimulusView { taskConfig = config })
                .SetStimulusViewElements(elements.stimulusViewElements)
                .SetResponseView(new CoreNBackResponseView { timeout = (config.TimingConfig as CoreNBackTimingConfig).trialTimeoutTime })
                .SetResponseViewElements(elements.responseViewElements)
                .SetResponder(new GeneralTaskResponder())
                .SetTrialLogger(new CoreNBackTrialLogger())
                .SetSummaryLogger(new EFMatTrialCountsSummaryLogger())
                .SetAccumulator(new CoreNBackAccumulator())
                .Build());
        }
    }

    public class CoreNBackTaskControllerConfig
    {
        public CoreNBackTaskControllerViewElements viewElements;
        public CoreNBackTaskConfig taskConfig;
        public bool useProgressionFeedbackScreen;
    }

    public class CoreNBackTaskControllerViewElements : MonoBehaviour, ITaskViewElements
    {
        public EFMatTaskViewElements taskViewElements;
        public CoreNBackStimulusViewElements stimulusViewElements;
        public CoreNBackResponseViewElements responseViewElements;

        /// <summary>
        /// The pictures of the stimulus sets, each named after its set and number ("animals3").
        /// </summary>
        public List<Sprite> stimuli;
    }
}
