/*
 * What the XRPsys vision tasks share. A task runs trials until its difficulty algorithm is done
 * (or its own trial list ends): an inter-trial interval, a durable fixation on the eye tracker's
 * target, the attention cue, a blank, the trial's stimulus and its answer (left or right, a tap
 * on the "left" or "right" button), the algorithm told the outcome, and feedback. The phase
 * durations are those the bootstrapper published in the stage's context. Each trial is a row of
 * the task's part log; its end, with the final difficulty, closes that log and goes to the battery
 * log.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Algorithm.AdaptiveDifficultyAlgorithm;
using BGC.Extensions;
using BGC.Utility;
using LightJson;
using TaskPattern;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace XRPsys
{
    public class XRPsysTaskControllerConfig<TConfig>
    {
        public MonoBehaviour viewElements;
        public TConfig taskConfig;
    }

    /// <summary>
    /// The screen of a task: the attention cue, the stimulus (described, at its place), the two
    /// answers and the feedback.
    /// </summary>
    public class XRPsysTaskViewElements : MonoBehaviour
    {
        public Image attentionCue;
        public Text stimulus;
        public Button left;
        public Button right;
        public Text feedback;
    }

    /// <summary>
    /// The screen of a task whose trials wait for a fixation on the eye tracker's target.
    /// </summary>
    public class XRPsysEyeTrackingTaskViewElements : XRPsysTaskViewElements
    {
        public EyeTrackerWrapper eyeTrackerProxy;
        public EyeFixationTracker eyeFixationTracker;
    }

    /// <summary>
    /// The places a stimulus may take: a grid of spots, centred, the given degrees apart.
    /// </summary>
    public class XRPsysTaskGridConfig
    {
        public int numSpotsVertical;
        public float VerticalDegreeSeparation;
        public int numSpotsHorizontal;
        public float HorizontalDegreeSeparation;

        /// <summary>
        /// One of the spots, drawn at random, in degrees from the grid's centre; the centre when
        /// the grid has no spots.
        /// </summary>
        public Vector2 RandomSpot(System.Random random) => new Vector2(
            Offset(random, numSpotsHorizontal) * HorizontalDegreeSeparation,
            Offset(random, numSpotsVertical) * VerticalDegreeSeparation);

        private static float Offset(System.Random random, int spots) => spots < 1 ? 0f : random.Next(spots) - (spots - 1) / 2f;
    }

    public abstract class XRPsysTaskController<TStage, TConfig> : ITaskController
    {
        protected XRPsysTaskViewElements _view;
        protected TConfig _taskConfig;
        protected readonly System.Random _random = new System.Random(Random.Range(0, int.MaxValue));
        protected int _trials;
        protected int _fixationBreaks;
        private Guid _contextId;
        private readonly Queue<bool> _sides = new Queue<bool>();
        private bool? _answeredLeft;
        private float _answeredAt;

        public ITaskController Configure(XRPsysTaskControllerConfig<TConfig> config)
        {
            _view = (XRPsysTaskViewElements)config.viewElements;
            _taskConfig = config.taskConfig;
            _contextId = GlobalServiceProvider.GetContextId<TStage>();
            return this;
        }

        /// <summary>
        /// The name of the task's logs.
        /// </summary>
        protected abstract string TaskName { get; }

        protected virtual IAdaptiveDifficultyAlgorithm Algorithm => null;

        protected virtual bool UseCorrectIncorrect => true;

        protected virtual bool HasNextTrial() => !Algorithm.IsDone();

        protected virtual float ItiSeconds() => Seconds("iTIDuration");

        protected virtual float FeedbackSeconds() => Seconds("FeedbackDuration");

        protected virtual IEnumerator Fixate(JsonObject row) => Fixate(row, 0.01f, 0f, float.PositiveInfinity);

        /// <summary>
        /// Shows the trial's stimulus and takes its answer, writing both and "IsCorrect" into the row.
        /// </summary>
        protected abstract IEnumerator RunTrial(JsonObject row);

        /// <summary>
        /// A duration published in the stage's context, in seconds; 0 when the stage has none.
        /// </summary>
        protected float Seconds(string key) => GlobalServiceProvider.GetResourceFromContext<int>(_contextId, key) / 1000f;

        protected static string Side(bool left) => left ? "left" : "right";

        public void Begin(Action<ITaskController> done)
        {
            Array.ForEach(new Component[] { _view.attentionCue, _view.stimulus, _view.left, _view.right, _view.feedback }, c => c.gameObject.SetActive(false));
            _view.left.onClick.AddListener(() => Answer(true));
            _view.right.onClick.AddListener(() => Answer(false));
            _view.StartCoroutine(Run(done));
        }

        private IEnumerator Run(Action<ITaskController> done)
        {
            GeneralPartLog log = LogManager.CreateGeneralLog(TaskName, new JsonObject(), new JsonObject());
            double start = Epoch.Time;
            int correctTrials = 0;
            while (HasNextTrial())
            {
                var row = new JsonObject { { "Event", "Trial" }, { "Trial", ++_trials } };
                if (Algorithm != null)
                {
                    row.Add("Difficulty", Algorithm.Difficulty);
                }
                yield return new WaitForSeconds(ItiSeconds());
                yield return Fixate(row);
                yield return Show(_view.attentionCue, Seconds("AttentionCueDuration"));
                yield return new WaitForSeconds(Seconds("PostFixationBlankDuration"));
                yield return RunTrial(row);
                if (_view is XRPsysEyeTrackingTaskViewElements tracking)
                {
                    tracking.eyeFixationTracker.FixationLost -= CountFixationBreak;
                    tracking.eyeFixationTracker.EndMonitoring();
                    row.Add("FixationBreaks", _fixationBreaks);
                }
                bool correct = row["IsCorrect"].AsBoolean;
                correctTrials += correct ? 1 : 0;
                Algorithm?.SubmitTrialResult(correct);
                _view.feedback.text = UseCorrectIncorrect ? (correct ? "Correct" : "Incorrect") : "";
                yield return Show(_view.feedback, FeedbackSeconds());
                log.LogJsonObject(row.Add("Time", Epoch.Time));
            }
            log.LogJsonObject(Summary(correctTrials).Add("Event", "End").Add("Time", Epoch.Time));
            LogManager.GetBatteryLog().LogJsonObject(TaskName, start, Summary(correctTrials));
            done?.Invoke(this);
        }

        private JsonObject Summary(int correctTrials)
        {
            var summary = new JsonObject { { "TotalTrials", _trials }, { "NumCorrect", correctTrials } };
            return Algorithm == null ? summary : summary.Add("FinalDifficulty", Algorithm.Difficulty);
        }

        /// <summary>
        /// Waits until the gaze has rested on the eye tracker's target for the durable fixation
        /// time, or until forceAfter seconds have passed without a fixation beginning, then counts
        /// the fixation breaks until the trial ends. A view without an eye tracker does not wait.
        /// </summary>
        protected IEnumerator Fixate(JsonObject row, float gazeRadius, float centralDeadzone, float forceAfter)
        {
            if (!(_view is XRPsysEyeTrackingTaskViewElements tracking))
            {
                yield break;
            }
            EyeFixationTracker tracker = tracking.eyeFixationTracker;
            bool started = false, durable = false;
            Action onStarted = () => started = true, onDurable = () => durable = true;
            tracker.eyeTracker.OnFixationStarted += onStarted;
            tracker.eyeTracker.OnDurableFixationStarted += onDurable;
            tracker.FixationLost += CountFixationBreak;
            tracker.BeginMonitoring(Seconds("DurableFixationDuration"), tracker.type, tracker.fixationTarget, gazeRadius, centralDeadzone > 0f, centralDeadzone);
            float begun = Time.time;
            yield return new WaitUntil(() => durable || (!started && Time.time - begun >= forceAfter));
            tracker.eyeTracker.OnFixationStarted -= onStarted;
            tracker.eyeTracker.OnDurableFixationStarted -= onDurable;
            row.Add("FixationForced", !durable);
            _fixationBreaks = 0;
        }

        private void CountFixationBreak() => _fixationBreaks++;

        protected static IEnumerator Show(Component element, float seconds)
        {
            element.gameObject.SetActive(true);
            yield return new WaitForSeconds(seconds);
            element.gameObject.SetActive(false);
        }

        protected IEnumerator AwaitAnswer(JsonObject row, bool left, float stimulusSeconds) => AwaitAnswer(row, left, shown => shown < stimulusSeconds);

        /// <summary>
        /// Shows the stimulus and the two answers until one is tapped, the stimulus only while
        /// stimulusFrame, given the seconds since it appeared, says it lasts. The answer is right
        /// when it names the trial's side.
        /// </summary>
        protected IEnumerator AwaitAnswer(JsonObject row, bool left, Func<float, bool> stimulusFrame)
        {
            GameObject stimulus = _view.stimulus.gameObject;
            float onset = Time.time;
            _answeredLeft = null;
            stimulus.SetActive(true);
            _view.left.gameObject.SetActive(true);
            _view.right.gameObject.SetActive(true);
            while (_answeredLeft == null)
            {
                stimulus.SetActive(stimulus.activeSelf && stimulusFrame(Time.time - onset));
                yield return null;
            }
            stimulus.SetActive(false);
            row.Add("Stimulus", _view.stimulus.text).Add("Side", Side(left)).Add("Response", Side(_answeredLeft.Value))
                .Add("ReactionTimeMS", Mathf.RoundToInt((_answeredAt - onset) * 1000f)).Add("IsCorrect", _answeredLeft == left);
        }

        private void Answer(bool left)
        {
            _answeredLeft = left;
            _answeredAt = Time.time;
            _view.left.gameObject.SetActive(false);
            _view.right.gameObject.SetActive(false);
        }

        /// <summary>
        /// The side of the next trial, drawn from shuffled batches of lefts and rights; one side at
        /// random when a batch would hold none.
        /// </summary>
        protected bool NextIsLeft(int lefts, int rights)
        {
            if (_sides.Count == 0)
            {
                List<bool> batch = Enumerable.Repeat(true, lefts).Concat(Enumerable.Repeat(false, rights)).ToList();
                batch.Shuffle(_random);
                batch.DefaultIfEmpty(_random.Next(2) == 0).ToList().ForEach(_sides.Enqueue);
            }
            return _sides.Dequeue();
        }

        /// <summary>
        /// Places the stimulus, in degrees from the centre of view, and logs where.
        /// </summary>
        protected void Place(JsonObject row, Vector2 at)
        {
            ((RectTransform)_view.stimulus.transform).anchoredPosition = at;
            row.Add("LocationX", at.x).Add("LocationY", at.y);
        }

        protected float RandomIti(int minimumMs, int maximumMs) => _random.Next(minimumMs, Math.Max(minimumMs, maximumMs) + 1) / 1000f;
    }
}
