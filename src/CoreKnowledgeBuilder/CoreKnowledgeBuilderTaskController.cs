/*
 * Runs a Knowledge Builder stage. Its tasks: the practice on the listed questions of the set, the
 * remedial round on its own list after a practice with at least the configured errors, then the
 * assessment, in rounds of the set's questions taken in turn, until a round's accuracy reaches
 * the pass percentage or falls below the fail one, the rounds run out or the timer ends. Each
 * round begins on a screen that names it, whose continue button goes on; each question shows
 * with its answers (in the set's order, or shuffled) until one is chosen or the time runs out,
 * then its feedback. Every trial is kept among its question's records in the data accessor and
 * written to the "CoreKnowledgeBuilder" part log; each task's totals go to the battery log. The
 * screens' texts are the task data's labels, or their keys where it has none.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BGC.Utility;
using EFMat;
using LightJson;
using TaskPattern;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace CoreKnowledgeBuilder
{
    public class CoreKnowledgeBuilderTaskControllerConfig
    {
        public CoreKnowledgeBuilderTaskControllerViewElements viewElements;
        public CoreKnowledgeBuilderTaskConfig taskConfig;
        public ICoreKnowledgeBuilderDataAccessor dataAccessor;
    }

    /// <summary>
    /// The screen: the question, its answer buttons (each with its label), the feedback, and the
    /// message screen before each round and at the end with its continue button.
    /// </summary>
    public class CoreKnowledgeBuilderTaskControllerViewElements : MonoBehaviour, ITaskViewElements
    {
        public Text question;
        public List<Button> answers;
        public Text feedback;
        public Text message;
        public Button continueButton;
    }

    public class CoreKnowledgeBuilderTaskController : EFMatGeneralTaskController
    {
        private CoreKnowledgeBuilderTaskControllerConfig _config;

        public EFMatGeneralTaskController Configure(CoreKnowledgeBuilderTaskControllerConfig config)
        {
            _config = config;
            return this;
        }

        protected override IEFMatTasksBuilder CreateTasksBuilder() => new CoreKnowledgeBuilderTasks { config = _config };
    }

    public class CoreKnowledgeBuilderTasks : IEFMatTasksBuilder
    {
        public CoreKnowledgeBuilderTaskControllerConfig config;

        public List<ITask> Tasks { get; } = new List<ITask>();
        public int Count => Tasks.Count;

        public void BuildTasks()
        {
            CoreKnowledgeBuilderTaskConfig c = config.taskConfig;
            JsonArray set = config.dataAccessor.TrialsJson[c.stimulusSetKey].AsJsonArray ??
                throw new ArgumentException($"The task data holds no question set \"{c.stimulusSetKey}\".");
            List<JsonObject> Listed(string numbers) => numbers.Split(',').Where(n => n.Trim() != "")
                .Select(n => set[int.Parse(n) - 1].AsJsonObject).ToList();
            var only = c.taskOnlyType;
            if (only != CoreKnowledgeBuilderTaskConfig.TaskOnlyType.Assessment)
            {
                Tasks.Add(new CoreKnowledgeBuilderPracticeTask(config, "Practice", Listed(c.customPracticeTrials)));
            }
            if (only == CoreKnowledgeBuilderTaskConfig.TaskOnlyType.None || only == CoreKnowledgeBuilderTaskConfig.TaskOnlyType.PracticeAndRemedial)
            {
                Tasks.Add(new CoreKnowledgeBuilderRemedialTask(config, "Remedial", Listed(c.customRemedialTrials)));
            }
            if (only == CoreKnowledgeBuilderTaskConfig.TaskOnlyType.None || only == CoreKnowledgeBuilderTaskConfig.TaskOnlyType.Assessment)
            {
                Tasks.Add(new CoreKnowledgeBuilderTask(config, "Assessment", set.Select(t => t.AsJsonObject).ToList()));
            }
        }
    }

    public class CoreKnowledgeBuilderTask : ITask, ICoreKnowledgeBuilderPreTrialFeedbackViewDelegate
    {
        private readonly CoreKnowledgeBuilderTaskControllerConfig _config;
        private readonly string _name;
        private readonly List<JsonObject> _trials;
        private bool _continued;
        private int _chosen;
        protected int _errors;

        public CoreKnowledgeBuilderTask(CoreKnowledgeBuilderTaskControllerConfig config, string name, List<JsonObject> trials)
        {
            _config = config;
            _name = name;
            _trials = trials;
        }

        private CoreKnowledgeBuilderTaskControllerViewElements View => _config.viewElements;
        protected CoreKnowledgeBuilderTaskConfig TaskConfig => _config.taskConfig;

        /// <summary>
        /// The assessment runs in rounds; a practice or remedial task runs its list once.
        /// </summary>
        private bool IsAssessment => !(this is IPracticeTask || this is IRemedialTask);

        public void Begin(Action<ITask> taskDone) => View.StartCoroutine(Run(taskDone));

        public void DoneSelected()
        {
            _continued = true;
            View.message.gameObject.SetActive(false);
            View.continueButton.gameObject.SetActive(false);
        }

        private string Label(string key) => _config.dataAccessor.LabelsJson[key].AsString ?? key;

        private IEnumerator Run(Action<ITask> taskDone)
        {
            EFMatLoggingMeta meta = TaskConfig.LoggingMeta;
            GeneralPartLog log = LogManager.CreateGeneralLog("CoreKnowledgeBuilder", meta.serializedBatteryStageInfo, meta.serializedScriptingContext);
            double start = Epoch.Time;
            float end = TaskConfig.TimingConfig.timerDuration > 0 ? Time.time + (float)TaskConfig.TimingConfig.timerDuration : float.PositiveInfinity;
            View.continueButton.onClick.AddListener(DoneSelected);
            for (int i = 0; i < View.answers.Count; i++)
            {
                int answer = i;
                View.answers[i].onClick.AddListener(() =>
                {
                    _chosen = answer;
                    View.answers.ForEach(button => button.gameObject.SetActive(false));
                });
            }
            var records = new List<CoreKnowledgeBuilderTrialRecord>();
            int round = 0, next = 0;
            double accuracy = 0;
            do
            {
                round++;
                yield return Message(IsAssessment ? $"{Label("Round")} {round}" : Label(_name));
                int correct = 0, count = IsAssessment ? TaskConfig.trialsPerRound : _trials.Count;
                for (int i = 0; i < count && _trials.Count > 0 && Time.time < end; i++)
                {
                    var record = new CoreKnowledgeBuilderTrialRecord { trial = _trials[next++ % _trials.Count], task = _name, round = round };
                    yield return RunTrial(record);
                    correct += record.isCorrect ? 1 : 0;
                    _errors += record.isCorrect ? 0 : 1;
                    records.Add(record);
                    _config.dataAccessor.questions[record.Id].Add(record);
                    log.LogJsonObject(record.ToJson().Add("Event", "Trial").Add("Time", Epoch.Time));
                }
                accuracy = count > 0 ? (double)correct / count : 0;
            }
            while (IsAssessment && round < TaskConfig.numRounds && Time.time < end &&
                   accuracy < TaskConfig.passPercentage && accuracy >= TaskConfig.failPercentage);
            if (IsAssessment)
            {
                yield return Message(Label("Done"));
            }
            View.continueButton.onClick.RemoveListener(DoneSelected);
            View.answers.ForEach(button => button.onClick.RemoveAllListeners());
            string result = accuracy >= TaskConfig.passPercentage ? "Pass" : accuracy < TaskConfig.failPercentage ? "Fail" : "None";
            LogManager.GetBatteryLog().LogJsonObject("CoreKnowledgeBuilder", start, new JsonObject
            {
                { "Task", _name }, { "TotalTrials", records.Count }, { "NumCorrect", records.Count(r => r.isCorrect) },
                { "NumIncorrect", records.Count(r => !r.isCorrect && !r.timedOut) }, { "NoResponse", records.Count(r => r.timedOut) },
                { "Rounds", round }, { "LastRoundAccuracy", accuracy }, { "Result", result }
            });
            taskDone?.Invoke(this);
        }

        /// <summary>
        /// Shows the message screen until its continue button is tapped.
        /// </summary>
        private IEnumerator Message(string text)
        {
            View.message.text = text;
            View.message.gameObject.SetActive(true);
            View.continueButton.gameObject.SetActive(true);
            _continued = false;
            yield return new WaitUntil(() => _continued);
        }

        private IEnumerator RunTrial(CoreKnowledgeBuilderTrialRecord record)
        {
            List<string> answers = record.trial["Answers"].AsJsonArray.Select(a => a.AsString).ToList();
            if (TaskConfig.randomizeAnswerOrder)
            {
                answers = answers.OrderBy(a => Random.value).ToList();
            }
            View.question.text = record.trial["Question"].AsString;
            View.question.gameObject.SetActive(true);
            for (int i = 0; i < View.answers.Count; i++)
            {
                View.answers[i].GetComponentInChildren<Text>(true).text = i < answers.Count ? answers[i] : "";
                View.answers[i].gameObject.SetActive(i < answers.Count);
            }
            _chosen = -1;
            float onset = Time.time;
            yield return new WaitUntil(() => _chosen >= 0 || Time.time - onset >= TaskConfig.TimingConfig.trialTimeoutTime);
            record.reactionTime = Time.time - onset;
            record.timedOut = _chosen < 0;
            record.response = record.timedOut ? null : answers[_chosen];
            record.isCorrect = record.response != null && record.response == record.trial["CorrectAnswer"].AsString;
            View.question.gameObject.SetActive(false);
            View.answers.ForEach(button => button.gameObject.SetActive(false));
            View.feedback.text = Label(record.timedOut ? "Timeout" : record.isCorrect ? "Correct" : "Incorrect");
            View.feedback.gameObject.SetActive(true);
            yield return new WaitForSeconds((float)TaskConfig.TimingConfig.timedoutFeedbackTime);
            View.feedback.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The practice, failed with at least the configured errors.
    /// </summary>
    public class CoreKnowledgeBuilderPracticeTask : CoreKnowledgeBuilderTask, IPracticeTask, ITaskOutput, ITaskPracticeOutput
    {
        public CoreKnowledgeBuilderPracticeTask(CoreKnowledgeBuilderTaskControllerConfig config, string name, List<JsonObject> trials) : base(config, name, trials) { }

        public ITaskOutput TaskOutput() => this;

        public bool FailedPractice() => _errors >= TaskConfig.practiceErrorsForRemedial;
    }

    public class CoreKnowledgeBuilderRemedialTask : CoreKnowledgeBuilderTask, IRemedialTask
    {
        public CoreKnowledgeBuilderRemedialTask(CoreKnowledgeBuilderTaskControllerConfig config, string name, List<JsonObject> trials) : base(config, name, trials) { }
    }
}
