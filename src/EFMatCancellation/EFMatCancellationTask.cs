/*
 * The cancellation task: a block of rows of animals, each row a trial. Before its first row a
 * block shows its instructions, when they are enabled, until their ready button (a remedial block
 * shows its splash), and starts its timer, when the block has a length; the block ends after its
 * rows or, between rows, once the timer has run out. A row shows its animals as buttons: a tap on
 * a target is a hit (outlined, with the feedback sound), on another animal a wrong tap, and the
 * row ends when every target is hit or its time runs out (a mock trial, the practice's first row,
 * waits for its targets, which it outlines). Each row is logged, each block's totals summed; an
 * assessment block adds its totals to the algorithm's outputs, and a practice with too many
 * errors calls for the remedial block. The controller runs the tutorial and the blocks of each
 * kind the config enables, dogs, then cats, then both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BGC.Utility;
using EFMat;
using JALVOTIA.Core;
using LightJson;
using TaskPattern;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace EFMatCancellation
{
    /// <summary>
    /// One block of the cancellation task, with its phase given by the phase string. The block's
    /// first row gets the instructions and starts the block's timer before the base pretrial runs.
    /// Each evaluated row adds to a running score. The block ends either when the timer reads zero
    /// between rows or when its rows are done. On finalizing, an assessment block's totals are
    /// added to the algorithm's outputs.
    /// </summary>
    public class EFMatCancellationTask : GeneralTask
    {
        public enum BlockType
        {
            Dog,
            Cat,
            Mixed
        }

        public BlockType blockType;
        /// <summary>
        /// Compared as a string throughout. "assessment" adds totals to the algorithm and hides
        /// practice marks. "practice" and "remedial" only matter when the builder picks the task
        /// class.
        /// </summary>
        public string phase = "assessment";
        /// <summary>
        /// Whether the first row is an untimed mock trial.
        /// </summary>
        public bool mockTrial;

        /// <summary>
        /// Running sum of hits less wrong taps over this block's rows. It is passed to each new row
        /// so the score label carries on across rows. For example, rows scoring 2−0 and 1−1 leave
        /// 3.
        /// </summary>
        private int _score;

        protected EFMatCancellationTaskConfig _taskConfig => Config as EFMatCancellationTaskConfig;
        protected EFMatCancellationTimingConfig _timing => _taskConfig.TimingConfig as EFMatCancellationTimingConfig;
        protected EFMatCancellationTaskControllerViewElements _elements => (TaskViewPresenter.TaskView as EFMatCancellationTaskView).GetElements;
        /// <summary>
        /// The sequence algorithm's position, used as the row's index within the block. Index 0 is
        /// the first row, which alone gets the instructions, the timer start and, in a mock block,
        /// the untimed outlined row.
        /// </summary>
        protected int RowIndex => (Algorithm.GetValue() as SimpleSequenceAlgorithmValue).SequenceIndex;
        /// <summary>
        /// Picks the mixed or single length from the timing config. A length of 0 means no timer
        /// and no time limit on the block.
        /// </summary>
        private float BlockLength => blockType == BlockType.Mixed ? _timing.mixedBlockLength : _timing.singleBlockLength;

        /// <summary>
        /// Builds a new array on each read. Dog gives {"dog"}, Cat gives {"cat"}, Mixed gives
        /// {"dog","cat"}; the order of the mixed array decides how targets alternate in a row.
        /// </summary>
        public string[] Targets => blockType == BlockType.Dog ? new[] { "dog" } : blockType == BlockType.Cat ? new[] { "cat" } : new[] { "dog", "cat" };

        /// <summary>
        /// Fills the row view's config before each row. The row has as many animals as there are
        /// item buttons. Its time is timePerRow divided by speedModifier, so 5 s at modifier 2
        /// gives 2.5 s; a mock first row gets 0, which the responder treats as no timeout. The
        /// score passed in is the block's total before this row.
        /// </summary>
        protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
        {
            bool mock = mockTrial && RowIndex == 0;
            currentTrial.ResponseView().SetConfig(new EFMatCancellationRowViewConfig
            {
                row = _taskConfig.Algorithm.Row(_elements.items.Count, Targets, _taskConfig.UsingRandomTargets, _taskConfig.UsingRandomDistribution),
                targets = Targets,
                rowTime = mock ? 0 : _timing.timePerRow / _timing.speedModifier,
                outlineTargets = mock && _taskConfig.EnableCircularOutlineForMockTrial,
                score = _score,
                taskConfig = _taskConfig
            });
            return currentTrial;
        }

        protected override bool ShouldAbortTask()
        {
            // True only when the block has a length, the timer was started and it has counted down
            // to 0 (the timer clamps at 0). With no length, the block runs through all its rows.
            return BlockLength > 0 && _elements.timer.HasBeenStarted && _elements.timer.GetRemainingTime() <= 0;
        }

        protected override void DoPretrial(ITaskTrial trial)
        {
            // Rows after the first go straight to the base pretrial; only the first row has the
            // extra setup below.
            if (RowIndex != 0)
            {
                base.DoPretrial(trial);
                return;
            }
            if (!_taskConfig.EnableInstructions)
            {
                // With instructions off, the timer starts and the row begins at once.
                StartBlock(trial);
                return;
            }
            // Mixed gives "Tap every dog and every cat."; a single kind gives, for example, "Tap
            // every dog."
            _elements.instructionsText.text = "Tap every " + string.Join(" and every ", Targets) + ".";
            // The row and the timer wait for the ready button, so time spent reading the
            // instructions does not count against the block.
            _elements.instructions.ShowUntilReady(() => StartBlock(trial));
        }

        /// <summary>
        /// Starts the block timer (when the block has a length) before the first row's base
        /// pretrial. The timer gets no callback: its running out is only noticed by
        /// ShouldAbortTask, so a row in progress is allowed to finish.
        /// </summary>
        protected void StartBlock(ITaskTrial trial)
        {
            _elements.timer.gameObject.SetActive(BlockLength > 0);
            if (BlockLength > 0)
            {
                _elements.timer.StartTimer(BlockLength, null);
            }
            base.DoPretrial(trial);
        }

        /// <summary>
        /// Scores a row from the responder's output. For example, 2 hits and 1 wrong tap add 1 to
        /// the block score. A row counts as correct only with no misses and no wrong taps; a
        /// timed-out row with every target hit is still correct.
        /// </summary>
        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            EFMatCancellationResponderOutput output = ResponderOutput(trialOutput) as EFMatCancellationResponderOutput;
            _score += output.hits - output.falseAlarms;
            return new EFMatCancellationTaskTrialResult
            {
                row = output.row,
                hits = output.hits,
                misses = output.misses,
                falseAlarms = output.falseAlarms,
                isCorrect = output.misses == 0 && output.falseAlarms == 0,
                timedOut = output.timedOut,
                presentationTime = EFMatNonITIPresentationTime,
                responseTime = output.elapsedTime
            };
        }

        /// <summary>
        /// The right or wrong mark is shown only when feedback is on and the block is not an
        /// assessment. The feedback pause runs either way.
        /// </summary>
        protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult)
        {
            return new EFMatCancellationFeedbackProperties
            {
                timingConfig = _timing,
                isCorrect = (trialResult as GeneralTaskTrialResult).isCorrect,
                showMark = _taskConfig.showFeedback && phase != "assessment"
            };
        }

        /// <summary>
        /// Hands the task to both loggers after the shared setup, since their rows read the block
        /// type and phase from it.
        /// </summary>
        protected override void SetupLoggers()
        {
            EFMatTrialLogger.SetUp(TrialLogger, TaskSummaryLogger, "EFMatCancellation", OldEFMatPresentationTime, _taskConfig.loggingMeta);
            (TrialLogger as EFMatCancellationTrialLogger).task = this;
            (TaskSummaryLogger as EFMatCancellationSummaryLogger).task = this;
        }

        /// <summary>
        /// Stops and hides the timer, so it neither keeps counting nor stays on screen after the
        /// block. The timer is shared through the view elements.
        /// </summary>
        protected override void FinalizeLoggers()
        {
            _elements.timer.KillTimer();
            _elements.timer.gameObject.SetActive(false);
            (TrialLogger as EFMatTrialLogger).EndTrialLogger();
            // When the accumulator yields nothing usable, a fresh output with zero totals is
            // summed and logged instead.
            EFMatCancellationAccumulatorOutput output = TaskAccumulator.Output() as EFMatCancellationAccumulatorOutput ?? new EFMatCancellationAccumulatorOutput();
            // Only assessment blocks feed the algorithm's outputs, and they add rather than
            // assign. Two dog assessment blocks with 5 and 4 hits therefore raise HitsOutput by 9.
            if (phase == "assessment")
            {
                _taskConfig.Algorithm.HitsOutput += output.hits;
                _taskConfig.Algorithm.MissesOutput += output.misses;
                _taskConfig.Algorithm.FalseAlarmsOutput += output.falseAlarms;
            }
            TaskSummaryLogger.Finalize(output);
        }
    }

    /// <summary>
    /// A practice block that also counts every miss and wrong tap over its rows. Its task output
    /// reports whether it failed.
    /// </summary>
    public class EFMatCancellationPracticeTask : EFMatCancellationTask, IPracticeTask, IAbortablePracticeTask
    {
        private int _errors;

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            EFMatCancellationTaskTrialResult result = base.EvaluateTrial(trial, trialOutput) as EFMatCancellationTaskTrialResult;
            // Misses and wrong taps weigh the same. A row with 1 miss and 1 wrong tap adds 2.
            _errors += result.misses + result.falseAlarms;
            return result;
        }

        /// <summary>
        /// Compares with the threshold using &gt;=. With the default of 2, the 1-miss-1-wrong-tap
        /// row above already fails the practice.
        /// </summary>
        protected virtual bool FailedPractice() => _errors >= _taskConfig.practiceErrorsForRemedial;

        public override ITaskOutput TaskOutput() => new EFMatTaskOutput { failedPractice = FailedPractice() };
    }

    /// <summary>
    /// The remedial block never reports a failed practice, so its own errors cannot call for
    /// another remedial block. Its first row opens with the remedial splash.
    /// </summary>
    public class EFMatCancellationRemedialTask : EFMatCancellationPracticeTask, IRemedialTask
    {
        protected override bool FailedPractice() => false;

        protected override void DoPretrial(ITaskTrial trial)
        {
            if (RowIndex != 0)
            {
                base.DoPretrial(trial);
                return;
            }
            // The splash shows first. The ready button then runs the inherited first-row path with
            // RowIndex still 0, so the instructions (when enabled) and the timer start follow the
            // splash.
            _elements.remedialSplashViewElements.ShowUntilReady(() => base.DoPretrial(trial));
        }
    }

    public class EFMatCancellationTaskView : GeneralTaskView
    {
        public EFMatCancellationTaskControllerViewElements GetElements => Elements as EFMatCancellationTaskControllerViewElements;

        /// <summary>
        /// Shows the task's container and hides the score until a row's presentation decides
        /// whether to show it.
        /// </summary>
        protected override bool DoPresent()
        {
            GetElements.container.gameObject.SetActive(true);
            GetElements.scoreText.gameObject.SetActive(false);
            return false;
        }

        protected override bool DoDismiss()
        {
            GetElements.container.gameObject.SetActive(false);
            return false;
        }
    }

    /// <summary>
    /// A row's animals on the item buttons, and what was tapped: hits outlined, wrong taps
    /// counted. Its feedback marks a practice row, when the config asks, then waits out the pause.
    /// </summary>
    public class EFMatCancellationRowView : GeneralTaskResponseView, ITaskTrialFeedback
    {
        /// <summary>
        /// Indices of buttons already tapped in this row. A second tap on the same button is
        /// ignored, so it cannot count twice.
        /// </summary>
        private readonly HashSet<int> _tapped = new HashSet<int>();

        public int Hits { get; private set; }
        public int FalseAlarms { get; private set; }

        public EFMatCancellationRowViewConfig RowConfig => Config as EFMatCancellationRowViewConfig;
        private EFMatCancellationTaskControllerViewElements _elements => Elements as EFMatCancellationTaskControllerViewElements;
        /// <summary>
        /// The number of target animals in the row. For example, dog, rabbit, cat, dog, bird, cat
        /// in a dog block gives 2. Misses are this count less the hits, and the row ends early when
        /// the hits reach it.
        /// </summary>
        public int Targets => RowConfig.row.Count(RowConfig.targets.Contains);

        /// <summary>
        /// Resets the row's tallies and sets each button from the row's animal at the same index.
        /// This relies on the row having one entry per item button, which NextTrial ensures.
        /// Targets are outlined from the start only for a mock row that asks for it.
        /// </summary>
        protected override bool DoPresent()
        {
            _tapped.Clear();
            Hits = FalseAlarms = 0;
            for (int i = 0; i < _elements.items.Count; i++)
            {
                // Looks up the sprite by its asset name; a row name with no matching sprite leaves
                // the image with none.
                _elements.items[i].image.sprite = _elements.animals.FirstOrDefault(animal => animal.name == RowConfig.row[i]);
                _elements.items[i].interactable = true;
                _elements.outlines[i].gameObject.SetActive(RowConfig.outlineTargets && RowConfig.targets.Contains(RowConfig.row[i]));
            }
            _elements.row.gameObject.SetActive(true);
            ShowScore();
            return false;
        }

        protected override bool DoDismiss()
        {
            CancelCoroutines();
            _elements.row.gameObject.SetActive(false);
            return false;
        }

        /// <summary>
        /// Clears old listeners first so that presenting again does not stack handlers.
        /// </summary>
        protected override void AddListeners()
        {
            RemoveListeners();
            for (int i = 0; i < _elements.items.Count; i++)
            {
                // Copies the loop index so that each button's handler keeps its own position
                // instead of sharing the loop variable.
                int index = i;
                _elements.items[i].onClick.AddListener(() => Tapped(index));
            }
        }

        protected override void RemoveListeners()
        {
            _elements.items.ForEach(item => item.onClick.RemoveAllListeners());
        }

        /// <summary>
        /// Records a tap. Each button counts once and is disabled after its first tap. A non-target
        /// adds a wrong tap with no outline or sound. A target adds a hit, outlines it when
        /// outlines are on (or in the mock row), and plays the feedback sound at the configured
        /// volume.
        /// </summary>
        private void Tapped(int index)
        {
            if (!_tapped.Add(index))
            {
                return;
            }
            _elements.items[index].interactable = false;
            if (!RowConfig.targets.Contains(RowConfig.row[index]))
            {
                FalseAlarms++;
                ShowScore();
                return;
            }
            Hits++;
            ShowScore();
            _elements.outlines[index].gameObject.SetActive(RowConfig.taskConfig.EnableCircularOutline || RowConfig.outlineTargets);
            if (RowConfig.taskConfig.enableFeedbackAudio)
            {
                _elements.feedbackAudio.volume = RowConfig.taskConfig.masterVolume;
                _elements.feedbackAudio.Play();
            }
            // Once every target is hit, taps stop and the row is reported as answered, ending it
            // before its time runs out. This is the only way a mock row with no time limit ends.
            if (Hits == Targets)
            {
                EndRow();
                TappedButton(0);
            }
        }

        private void ShowScore()
        {
            _elements.scoreText.gameObject.SetActive(RowConfig.taskConfig.ShowScore);
            // Shows the block score before this row plus this row's hits less wrong taps. For
            // example, 3 + 2 − 1 shows "Score 4".
            _elements.scoreText.text = "Score " + (RowConfig.score + Hits - FalseAlarms);
        }

        /// <summary>
        /// The row takes no more taps: its time is up, or every target is hit.
        /// </summary>
        public void EndRow()
        {
            RemoveListeners();
            _elements.items.ForEach(item => item.interactable = false);
        }

        /// <summary>
        /// Hides the row and shows the mark container only when asked. The correct and incorrect
        /// marks are set either way but stay hidden without their container. After itiTime seconds
        /// (0.5 by default) the mark is hidden and the trial continues.
        /// </summary>
        public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            EFMatCancellationFeedbackProperties feedback = properties as EFMatCancellationFeedbackProperties;
            _elements.row.gameObject.SetActive(false);
            EFMatPracticeFeedbackViewElements marks = _elements.practiceFeedbackElements;
            marks.container.gameObject.SetActive(feedback.showMark);
            marks.correct.gameObject.SetActive(feedback.isCorrect);
            marks.incorrect.gameObject.SetActive(!feedback.isCorrect);
            RunAfterDelay(feedback.timingConfig.itiTime, () =>
            {
                marks.container.gameObject.SetActive(false);
                done(this);
            }).Forget();
        }
    }

    public class EFMatCancellationRowViewConfig : ITaskViewConfig
    {
        public List<string> row;
        public string[] targets;
        /// <summary>
        /// Seconds the row is shown; 0 waits for its targets.
        /// </summary>
        public float rowTime;
        public bool outlineTargets;
        /// <summary>
        /// The block's score before this row: hits less wrong taps.
        /// </summary>
        public int score;
        public EFMatCancellationTaskConfig taskConfig;
    }

    public class EFMatCancellationResponder : GeneralTaskResponder
    {
        private EFMatCancellationRowView _view => TaskView as EFMatCancellationRowView;

        /// <summary>
        /// A row time of 0, as in the mock row, turns the timeout off, so that row waits for its
        /// targets.
        /// </summary>
        protected override bool CanTimeout() => _view.RowConfig.rowTime > 0;

        protected override float TimeoutDurationInSeconds() => _view.RowConfig.rowTime;

        /// <summary>
        /// When the row's time runs out, taps stop so nothing is counted after the limit.
        /// </summary>
        protected override void OnTimeout()
        {
            _view.EndRow();
        }

        /// <summary>
        /// Builds the row's output from the view's tallies. Misses are the targets left untapped: 2
        /// targets with 1 hit give 1 miss.
        /// </summary>
        protected override ITaskResponderOutput ConstructOutput(ITaskView sender)
        {
            EFMatCancellationResponderOutput output = ConstructBaseOutput<EFMatCancellationResponderOutput>(sender);
            output.row = _view.RowConfig.row;
            output.hits = _view.Hits;
            output.falseAlarms = _view.FalseAlarms;
            output.misses = _view.Targets - _view.Hits;
            output.timedOut = _noResponseTimeout;
            return output;
        }
    }

    public class EFMatCancellationResponderOutput : GeneralTaskResponderOutput
    {
        public List<string> row;
        public int hits;
        public int misses;
        public int falseAlarms;
        public bool timedOut;
    }

    public class EFMatCancellationTaskTrialResult : GeneralTaskTrialResult
    {
        public List<string> row;
        public int hits;
        public int misses;
        public int falseAlarms;
        public double presentationTime;
        public double responseTime;
    }

    public class EFMatCancellationFeedbackProperties : ITaskTrialFeedbackProperties
    {
        public EFMatCancellationTimingConfig timingConfig;
        public bool isCorrect;
        public bool showMark;
    }

    public class EFMatCancellationAccumulatorOutput : EFMatAccumulatorOutput
    {
        public int rows;
        public int hits;
        public int misses;
        public int falseAlarms;
    }

    public class EFMatCancellationAccumulator : EFMatAccumulator
    {
        protected override EFMatAccumulatorOutput CreateOutputObject() => new EFMatCancellationAccumulatorOutput();

        /// <summary>
        /// Counts rows and sums hits, misses and wrong taps over the block. These totals are what
        /// FinalizeLoggers adds to the algorithm and the summary logger writes.
        /// </summary>
        protected override void DoAddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            EFMatCancellationTaskTrialResult result = taskTrialResult as EFMatCancellationTaskTrialResult;
            EFMatCancellationAccumulatorOutput output = AccumulatorOutput as EFMatCancellationAccumulatorOutput;
            output.rows++;
            output.hits += result.hits;
            output.misses += result.misses;
            output.falseAlarms += result.falseAlarms;
        }
    }

    /// <summary>
    /// Writes a row's line: its block, the animals, what was tapped and missed, and its times.
    /// </summary>
    public class EFMatCancellationTrialLogger : EFMatPartTrialLogger
    {
        public EFMatCancellationTask task;

        /// <summary>
        /// The row's animals are joined by spaces, such as "dog rabbit cat".
        /// </summary>
        protected override JsonObject TrialRow(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            EFMatCancellationTaskTrialResult result = taskTrialResult as EFMatCancellationTaskTrialResult;
            return new JsonObject()
                .Add("Block", task.blockType.ToString())
                .Add("Phase", task.phase)
                .Add("Row", string.Join(" ", result.row))
                .Add("Hits", result.hits)
                .Add("Misses", result.misses)
                .Add("FalseAlarms", result.falseAlarms)
                .Add("IsCorrect", result.isCorrect)
                .Add("TimedOut", result.timedOut)
                .Add("PresentationTime", result.presentationTime)
                .Add("ResponseTime", result.responseTime);
        }
    }

    /// <summary>
    /// Writes a block's totals to the battery log.
    /// </summary>
    public class EFMatCancellationSummaryLogger : EFMatSummaryLogger
    {
        public EFMatCancellationTask task;

        /// <summary>
        /// Logs one entry per block to the battery log. The entry holds the block's parameters,
        /// kind, phase, totals and its start and end times.
        /// </summary>
        public override void Finalize(ITaskAccumulatorOutput accumulatorOutput)
        {
            EFMatCancellationAccumulatorOutput output = accumulatorOutput as EFMatCancellationAccumulatorOutput;
            LogManager.GetBatteryLog().LogJsonObject(logName, startTime, new JsonObject()
                .Add("Parameters", serializedScriptContext)
                .Add("Block", task.blockType.ToString())
                .Add("Phase", task.phase)
                .Add("Rows", output.rows)
                .Add("Hits", output.hits)
                .Add("Misses", output.misses)
                .Add("FalseAlarms", output.falseAlarms)
                .Add("StartTime", startTime)
                .Add("EndTime", Epoch.Time));
        }
    }

    public class EFMatCancellationTaskController : EFMatGeneralTaskController
    {
        private EFMatCancellationTaskControllerConfig _config;

        /// <summary>
        /// Must be called before the tasks are built, since CreateTasksBuilder reads the stored
        /// config.
        /// </summary>
        public EFMatGeneralTaskController Configure(EFMatCancellationTaskControllerConfig config)
        {
            _config = config;
            return this;
        }

        protected override IEFMatTasksBuilder CreateTasksBuilder()
        {
            return new EFMatCancellationTasks { TaskConfig = _config.taskConfig, ViewElements = _config.viewElements };
        }
    }

    public class EFMatCancellationTaskControllerConfig
    {
        public EFMatCancellationTaskControllerViewElements viewElements;
        public EFMatCancellationTaskConfig taskConfig;
    }

    /// <summary>
    /// The scene's parts of the cancellation task: its container, the row's animal buttons
    /// (item0 to item5) with their outlines, the animals' images, the score and the block's timer,
    /// the instructions (their text, their ready button), the remedial splash, the practice marks,
    /// the tutorial and the feedback sound.
    /// </summary>
    public class EFMatCancellationTaskControllerViewElements : MonoBehaviour, ITaskViewElements
    {
        public Transform container;
        public Transform row;
        public List<Button> items;
        public List<Image> outlines;
        public List<Sprite> animals;
        public TMP_Text scoreText;
        public AssessmentTimer timer;
        public EFMatRemedialSplashViewElements instructions;
        public TMP_Text instructionsText;
        public EFMatRemedialSplashViewElements remedialSplashViewElements;
        public EFMatPracticeFeedbackViewElements practiceFeedbackElements;
        public EFMatTutorialViewElements tutorialViewElements;
        public AudioSource feedbackAudio;
    }

    /// <summary>
    /// Builds the stage's tasks: the tutorial, then for dogs, cats and both, the practice blocks,
    /// the remedial block and the assessment blocks the config enables (or those its task-only
    /// type names), each on a shallow copy of the config.
    /// </summary>
    public class EFMatCancellationTasks : IEFMatTasksBuilder
    {
        public EFMatCancellationTaskConfig TaskConfig { get; set; }
        public EFMatCancellationTaskControllerViewElements ViewElements { protected get; set; }

        private List<ITask> _tasks;
        public List<ITask> Tasks => _tasks;
        public int Count => _tasks != null ? _tasks.Count : 0;

        /// <summary>
        /// Rebuilds the list from scratch on each call. The tutorial comes first, and only when no
        /// task-only type is set and the tutorial type is Standard. Dog blocks follow, then cat
        /// blocks, then mixed blocks.
        /// </summary>
        public void BuildTasks()
        {
            EFMatCancellationTaskConfig c = TaskConfig;
            _tasks = new List<ITask>();
            bool none = c.taskOnlyType == EFMatCancellationTaskConfig.TaskOnlyType.None;
            if (none && c.tutorialType == EFMatCancellationTaskConfig.TutorialType.Standard)
            {
                Add(new EFMatTutorialTaskBuilder { TutorialViewElements = ViewElements.tutorialViewElements });
            }
            Block(EFMatCancellationTask.BlockType.Dog, c.enableDogPractice, c.enableDogRemedial, c.enableDogAssessment, c.SingleBlockAmount);
            Block(EFMatCancellationTask.BlockType.Cat, c.enableCatPractice, c.enableCatRemedial, c.enableCatAssessment, c.SingleBlockAmount);
            Block(EFMatCancellationTask.BlockType.Mixed, c.enableMixedPractice, c.enableMixedRemedial, c.enableMixedAssessment, c.MixedBlockAmount);
        }

        /// <summary>
        /// Practice blocks are added unless only assessment is asked for. The remedial block needs
        /// practice to be added too and is skipped when the task-only type is Practice. Assessment
        /// blocks are added with no task-only type or with Assessment. For example, with Practice
        /// selected, each enabled kind gets only its practice blocks.
        /// </summary>
        private void Block(EFMatCancellationTask.BlockType blockType, bool practice, bool remedial, bool assessment, int assessmentBlocks)
        {
            EFMatCancellationTaskConfig.TaskOnlyType only = TaskConfig.taskOnlyType;
            bool none = only == EFMatCancellationTaskConfig.TaskOnlyType.None;
            if (practice && only != EFMatCancellationTaskConfig.TaskOnlyType.Assessment)
            {
                for (int i = 0; i < TaskConfig.PracticeBlockAmount; i++)
                {
                    // Only the first practice block of each kind can open with the mock row.
                    Add(new EFMatCancellationTaskBuilder { blockType = blockType, phase = "practice", mockTrial = i == 0 && TaskConfig.enableFirstPracticeTrial });
                }
                if (remedial && only != EFMatCancellationTaskConfig.TaskOnlyType.Practice)
                {
                    Add(new EFMatCancellationTaskBuilder { blockType = blockType, phase = "remedial" });
                }
            }
            if (assessment && (none || only == EFMatCancellationTaskConfig.TaskOnlyType.Assessment))
            {
                for (int i = 0; i < assessmentBlocks; i++)
                {
                    Add(new EFMatCancellationTaskBuilder { blockType = blockType });
                }
            }
        }

        private void Add(EFMatTaskBuilder builder)
        {
            // Each task gets its own shallow copy of the config, while all of them share the same
            // view elements.
            builder.TaskConfig = EFMatCloneUtil.ShallowClone(TaskConfig);
            builder.ViewElements = ViewElements;
            _tasks.Add(builder.BuildTask());
        }
    }

    /// <summary>
    /// Builds a block of its kind and phase.
    /// </summary>
    public class EFMatCancellationTaskBuilder : EFMatTaskBuilder
    {
        public EFMatCancellationTask.BlockType blockType;
        public string phase = "assessment";
        public bool mockTrial;

        private EFMatCancellationTaskConfig _taskConfig => TaskConfig as EFMatCancellationTaskConfig;
        private EFMatCancellationTaskControllerViewElements _viewElements => ViewElements as EFMatCancellationTaskControllerViewElements;

        /// <summary>
        /// Drives each block with a simple sequence of NumberOfSetsPerBlock rows (3 by default).
        /// The sequence index is what RowIndex reads.
        /// </summary>
        protected override GeneralTaskBuilder BaseBuilder()
        {
            return base.BaseBuilder()
                .SetAlgorithm(new SimpleSequenceAlgorithm())
                .SetAlgorithmConfig(UseSimpleSequenceAlgorithmConfig(_taskConfig.NumberOfSetsPerBlock));
        }

        protected override GeneralTask UseTask()
        {
            // The phase string picks the class. Any phase other than "practice" or "remedial"
            // gives a plain assessment task.
            EFMatCancellationTask task = phase == "practice" ? new EFMatCancellationPracticeTask()
                : phase == "remedial" ? new EFMatCancellationRemedialTask() : new EFMatCancellationTask();
            task.blockType = blockType;
            task.phase = phase;
            task.mockTrial = mockTrial;
            return task;
        }

        protected override GeneralTaskView UseTaskView() { return new EFMatCancellationTaskView(); }

        protected override ITaskViewElements UseTaskViewElements() { return _viewElements; }

        protected override GeneralTaskResponseView UseResponseView() { return new EFMatCancellationRowView(); }

        protected override ITaskViewElements UseResponseViewElements() { return _viewElements; }

        protected override GeneralTaskResponder UseResponder() { return new EFMatCancellationResponder(); }

        protected override GeneralTaskTrialLogger UseTrialLogger() { return new EFMatCancellationTrialLogger(); }

        protected override GeneralTaskSummaryLogger UseSummaryLogger() { return new EFMatCancellationSummaryLogger(); }

        protected override GeneralTaskAccumulator UseAccumulator() { return new EFMatCancellationAccumulator(); }
    }
}
