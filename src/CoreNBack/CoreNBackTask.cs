/*
 * The n-back task. Before each trial it picks the stream's next picture: the fixed stream's next
 * one, or, at the algorithm's N, the picture N back (a target), one N-1 or N+1 back (a lure) or
 * another one, about as often as the targets and lures expected among the trials say. The picture
 * is answered match or no match; an unanswered one, once the response time runs out, counts as no
 * match. A target answered match is a hit, else a miss; another picture answered match is a false
 * alarm, else a correct rejection. The assessment tells the algorithm each trial's outcome once N
 * pictures were shown, and ends after its trials, when the algorithm is done or when a change of
 * N that ends it comes. The practice fails on any error; the remedial round shows its splash
 * before its first trial.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Algorithm.AdaptiveDifficultyAlgorithm;
using EFMat;
using LightJson;
using TaskPattern;
using UnityEngine;

namespace CoreNBack
{
    public class CoreNBackTask : GeneralTask
    {
        /// <summary>
        /// The pictures' numbers of a fixed stream; null for the adaptive assessment.
        /// </summary>
        public List<int> fixedTrials;

        /// <summary>
        /// The scene's pictures, named after their set and number ("animals3").
        /// </summary>
        public List<Sprite> stimuli;

        public int ErrorCount { get; private set; }
        public int HighestDifficulty { get; private set; }

        protected CoreNBackTaskConfig _taskConfig => Config as CoreNBackTaskConfig;
        private IAdaptiveDifficultyAlgorithm _algorithm => _taskConfig.difficultyAlgorithm;

        private readonly List<int> _shown = new List<int>();
        private CoreNBackDatasetItem _item;
        private bool _ended;

        protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
        {
            int index = (algorithmValue as SimpleSequenceAlgorithmValue).SequenceIndex;
            if (fixedTrials == null ? index >= _taskConfig.numTrials || _algorithm.IsDone() || _ended : index >= fixedTrials.Count)
            {
                return null;
            }
            int n = _algorithm.Difficulty;
            if (index == 0)
            {
                _taskConfig.DifficultyChange?.Initialize(n);
            }
            int number = fixedTrials != null ? fixedTrials[index] : NextNumber(n);
            string name = _taskConfig.stimulusSetKey + number;
            _item = new CoreNBackDatasetItem
            {
                number = number,
                nLevel = n,
                type = _shown.Count < n ? StimulusType.LessThanN : _shown[_shown.Count - n] == number ? StimulusType.Target
                    : Lures(n).Contains(number) ? StimulusType.Lure : StimulusType.NonTarget,
                stimulus = new nBackStimulus { name = name, sprite = stimuli.FirstOrDefault(s => s.name == name) }
            };
            _shown.Add(number);
            HighestDifficulty = Math.Max(HighestDifficulty, n);
            currentTrial.StimulusView().SetConfig(_item);
            return currentTrial;
        }

        private int NextNumber(int n)
        {
            if (_shown.Count < n)
            {
                return Draw(-1);
            }
            int target = _shown[_shown.Count - n];
            List<int> lures = Lures(n).Where(l => l != target).ToList();
            float chance = UnityEngine.Random.value * _taskConfig.numTrials;
            if (chance < _taskConfig.numTargets)
            {
                return target;
            }
            return chance < _taskConfig.numTargets + _taskConfig.numLures && lures.Count > 0 ? lures[UnityEngine.Random.Range(0, lures.Count)] : Draw(target);
        }

        /// <summary>
        /// The pictures shown N-1 and N+1 back.
        /// </summary>
        private IEnumerable<int> Lures(int n)
        {
            return new[] { _shown.Count - n + 1, _shown.Count - n - 1 }.Where(i => i >= 0 && i < _shown.Count).Select(i => _shown[i]);
        }

        /// <summary>
        /// A picture of the set other than exclude, at random.
        /// </summary>
        private int Draw(int exclude)
        {
            int number;
            do
            {
                number = UnityEngine.Random.Range(1, _taskConfig.numItemsInStimSet + 1);
            }
            while (number == exclude);
            return number;
        }

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            int response = ResponseOutput(trialOutput).SelectedInt;
            bool match = response == CoreNBackResponseView.Match;
            bool target = _item.type == StimulusType.Target;
            CoreNBackTaskTrialResult result = new CoreNBackTaskTrialResult
            {
                item = _item,
                response = response,
                isCorrect = match == target,
                timedOut = response < 0,
                outcome = target ? (match ? "Hit" : "Miss") : (match ? "FalseAlarm" : "CorrectRejection"),
                reactionTime = response < 0 ? -1 : (ResponderOutput(trialOutput) as GeneralTaskResponderOutput).elapsedTime,
                showFeedback = fixedTrials != null ? _taskConfig.showFeedbackSquare : _taskConfig.ShowAssessmentFeedback
            };
            if (!result.isCorrect)
            {
                ErrorCount++;
            }
            if (fixedTrials == null && _item.type != StimulusType.LessThanN)
            {
                _algorithm.SubmitTrialResult(result.isCorrect);
                result.difficultyChanged = _taskConfig.DifficultyChange?.Changed(_algorithm.Difficulty) == true;
                _ended = result.difficultyChanged && _taskConfig.DifficultyChange.DifficultyChangedBehavior == CoreNBackDifficultyChange.Behavior.EndTask;
            }
            return result;
        }

        protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult)
        {
            return trialResult as CoreNBackTaskTrialResult;
        }

        protected override void SetupLoggers()
        {
            EFMatTrialLogger trialLogger = TrialLogger as EFMatTrialLogger;
            EFMatSummaryLogger summaryLogger = TaskSummaryLogger as EFMatSummaryLogger;
            trialLogger.startTime = summaryLogger.startTime = OldEFMatPresentationTime;
            trialLogger.logName = summaryLogger.logName = "CoreNBack";
            trialLogger.serializedStageInfo = _taskConfig.LoggingMeta?.serializedBatteryStageInfo;
            trialLogger.serializedScriptContext = summaryLogger.serializedScriptContext = _taskConfig.LoggingMeta?.serializedScriptingContext;
        }

        protected override void FinalizeLoggers()
        {
            (TrialLogger as EFMatTrialLogger).EndTrialLogger();
            TaskSummaryLogger.Finalize(TaskAccumulator.Output());
        }
    }

    public class CoreNBackPracticeTask : CoreNBackTask, IPracticeTask, IAbortablePracticeTask
    {
        protected virtual bool FailedPractice()
        {
            return ErrorCount > 0;
        }

        public override ITaskOutput TaskOutput()
        {
            return new EFMatTaskOutput { failedPractice = FailedPractice() };
        }
    }

    public class CoreNBackRemedialTask : CoreNBackPracticeTask, IRemedialTask
    {
        protected override bool FailedPractice()
        {
            return false;
        }

        protected override void DoPretrial(ITaskTrial trial)
        {
            if (TrialOutput != null)
            {
                base.DoPretrial(trial);
                return;
            }
            EFMatRemedialSplashViewElements splash = (TaskViewPresenter.TaskView as EFMatTaskView).GetElements.remedialSplashViewElements;
            splash.container.gameObject.SetActive(true);
            splash.readyButton.onClick.AddListener(() =>
            {
                splash.container.gameObject.SetActive(false);
                splash.readyButton.onClick.RemoveAllListeners();
                base.DoPretrial(trial);
            });
        }
    }

    /// <summary>
    /// A trial's picture, the button answered (-1 for none), its outcome (Hit, Miss, FalseAlarm or
    /// CorrectRejection), the responder's seconds until the answer (-1 for none), whether its
    /// feedback shows and whether a change of N came after it.
    /// </summary>
    public class CoreNBackTaskTrialResult : GeneralTaskTrialResult, ITaskTrialFeedbackProperties
    {
        public CoreNBackDatasetItem item;
        public int response;
        public string outcome;
        public double reactionTime;
        public bool showFeedback;
        public bool difficultyChanged;
    }

    public class CoreNBackTrialLogger : EFMatPartTrialLogger
    {
        protected override JsonObject TrialRow(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            CoreNBackTaskTrialResult result = taskTrialResult as CoreNBackTaskTrialResult;
            return new JsonObject()
                .Add("NLevel", result.item.nLevel)
                .Add("Stimulus", result.item.stimulus.name)
                .Add("StimulusType", result.item.type.ToString())
                .Add("Response", result.response == CoreNBackResponseView.Match ? "Match" : result.response == CoreNBackResponseView.NoMatch ? "NoMatch" : "None")
                .Add("Outcome", result.outcome)
                .Add("IsCorrect", result.isCorrect)
                .Add("TimedOut", result.timedOut)
                .Add("ReactionTime", result.reactionTime)
                .Add("DifficultyChanged", result.difficultyChanged);
        }
    }

    /// <summary>
    /// Counts the trials, and those of each outcome as its conditions.
    /// </summary>
    public class CoreNBackAccumulator : EFMatTrialCountsAccumulator
    {
        private string _outcome;

        protected override void DoAddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            _outcome = (taskTrialResult as CoreNBackTaskTrialResult).outcome;
            base.DoAddResults(taskTrialResult, trialOutput);
        }

        protected override bool IsSwitchTrial(ITaskTrialResult taskTrialResult)
        {
            return false;
        }

        protected override string Condition()
        {
            return _outcome;
        }
    }
}
