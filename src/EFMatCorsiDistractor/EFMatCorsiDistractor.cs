/*
 * The block-tapping stage with distractors. The controller runs the block-tapping assessment
 * (which stops after two failed sequences in a row) and, after each block it lights, one trial of
 * a congruency task (shape A or B on the left or the right, as many trials in random order as the
 * sequences light blocks): the presentation waits until the distractor trial is answered, and the
 * distractor task waits, after each trial, until the next block has been lit. When the
 * block-tapping task ends, so does the distractor task, with the trials it ran.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EFMat;
using EFMatCongruency;
using EFMatCorsi;
using JALVOTIA.Core;
using TaskPattern;

namespace EFMatCorsiDistractor
{
    /// <summary>
    /// A congruency config for the distractor trials, with the block-tapping answer's drag mode.
    /// </summary>
    public class EFMatCorsiDistractorTaskConfig : EFMatCongruencyTaskConfig
    {
        public bool UsingDragMode;
    }

    /// <summary>
    /// The congruency timing, for both tasks, with the wait before each block sequence.
    /// </summary>
    public class EFMatCorsiDistractorTimingConfig : EFMatCongruencyTimingConfig
    {
        public float preTaskTime = 0.5f;
    }

    public class EFMatCorsiDistractorTaskControllerViewElements : EFMatCongruencyTaskControllerViewElements
    {
        public EFMatCorsiTaskControllerViewElements corsiViewElements;
    }

    public class EFMatCorsiDistractorController : EFMatCongruencyTaskController, IStimulusSequenceDelegate, IPostTrialDelegate
    {
        private Action<ITaskController> _done;
        private IResumablePresentationSequence _sequence;
        private EFMatCorsiDistractorTask _distractor;
        private bool _distractorBegun;
        private bool _distractorDone;
        private bool _corsiDone;

        public override void Begin(Action<ITaskController> done)
        {
            _done = done;
            EFMatCorsiDistractorTaskConfig config = _config.taskConfg as EFMatCorsiDistractorTaskConfig;
            EFMatCorsiDistractorTimingConfig timing = config.TimingConfig as EFMatCorsiDistractorTimingConfig;
            EFMatCorsiTasks corsi = new EFMatCorsiTasks
            {
                TaskConfig = new EFMatCorsiTaskConfig
                {
                    taskOnlyType = EFMatCorsiTaskConfig.TaskOnlyType.Assessment,
                    usingDragMode = config.UsingDragMode,
                    sequenceDelegate = this,
                    LoggingMeta = config.LoggingMeta,
                    TimingConfig = new EFMatCorsiTimingConfig
                    {
                        preTaskTime = timing.preTaskTime,
                        stimDisplayTime = timing.stimDisplayTime,
                        responseTime = timing.responseTime,
                        feedbackTime = timing.feedbackTime,
                        itiTime = timing.itiTime
                    }
                },
                ViewElements = (_config.viewElements as EFMatCorsiDistractorTaskControllerViewElements).corsiViewElements
            };
            corsi.BuildTasks();
            int distractors = corsi.DataSource.DatasetWithKey("Assessment").Items.Sum(item => item.sequence.Count);
            EFMatCongruencyDataSource dataSource = new EFMatCongruencyDataSource();
            dataSource.Configure(new EFMatCongruencyDataSourceConfig
            {
                datasets = new List<EFMatCongruencyDataset>
                {
                    new EFMatCongruencyDataset("distractor", Enumerable.Range(0, distractors).Select(i => EFMatCongruencyDatasetItem.Shape(i % 2 == 0, i / 2 % 2)))
                }
            });
            _distractor = new EFMatCorsiDistractorTaskBuilder
            {
                DataSource = dataSource,
                TaskConfig = config,
                ViewElements = _config.viewElements,
                datasetKey = "distractor",
                postTrialDelegate = this
            }.BuildTask() as EFMatCorsiDistractorTask;
            new RemedialTaskRunner().Run(corsi.Tasks, CorsiDone);
        }

        /// <summary>
        /// A block was lit: the distractor's next trial runs, or, when it has none left, the
        /// presentation goes on.
        /// </summary>
        public void PresentedSequenceItem(IResumablePresentationSequence sender)
        {
            _sequence = sender;
            if (_distractorDone)
            {
                sender.ResumePresentSequence();
            }
            else if (_distractorBegun)
            {
                _distractor.ResumeTask();
            }
            else
            {
                _distractorBegun = true;
                _distractor.Begin(DistractorDone);
            }
        }

        public void TrialDidFinish(ITask task)
        {
            _sequence.ResumePresentSequence();
        }

        private void DistractorDone(ITask task)
        {
            _distractorDone = true;
            if (_corsiDone)
            {
                _done?.Invoke(this);
                return;
            }
            _sequence.ResumePresentSequence();
        }

        private void CorsiDone()
        {
            _corsiDone = true;
            if (!_distractorBegun || _distractorDone)
            {
                _done?.Invoke(this);
                return;
            }
            _distractor.ended = true;
            _distractor.ResumeTask();
        }
    }

    /// <summary>
    /// A congruency task that, after each trial, waits to be resumed; once ended, resuming ends it.
    /// </summary>
    public class EFMatCorsiDistractorTask : EFMatCongruencyTask, IResumableTask
    {
        public bool ended;

        protected override bool ShouldAbortTask() => ended;

        public void ResumeTask()
        {
            (TaskViewPresenter.TaskView as EFMatCorsiDistractorTaskView).Resume();
        }
    }

    /// <summary>
    /// The distractor task's frame: its feedback tells the delegate that the trial is done, and
    /// ends when the task is resumed.
    /// </summary>
    public class EFMatCorsiDistractorTaskView : EFMatCongruencyTaskView, ITaskTrialFeedback
    {
        public IPostTrialDelegate postTrialDelegate;
        public ITask task;
        private Action<ITaskTrialFeedback> _feedbackDone;

        public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            _feedbackDone = done;
            postTrialDelegate.TrialDidFinish(task);
        }

        public void Resume()
        {
            Action<ITaskTrialFeedback> done = _feedbackDone;
            _feedbackDone = null;
            done?.Invoke(this);
        }
    }

    public class EFMatCorsiDistractorTaskBuilder : EFMatCongruencyBaseTaskBuilder
    {
        public IPostTrialDelegate postTrialDelegate;
        private EFMatCorsiDistractorTask _task;

        protected override GeneralTask UseTask() { return _task = new EFMatCorsiDistractorTask(); }

        protected override GeneralTaskView UseTaskView() { return new EFMatCorsiDistractorTaskView { postTrialDelegate = postTrialDelegate, task = _task }; }
    }
}
