/*
 * The rule-switch task, on the congruency task: a letter and a number shown under the rule of the
 * trial, Letter or Number, answered by tapping the card (left or right) that has the same letter,
 * or number. A switch trial has the other rule than the trial before. Its result adds the card
 * tapped, as a letter and a number; the accumulator counts the letter and the number trials and
 * the switch and the non-switch trials apart.
 */
using BGC.Utility;
using EFMat;
using EFMatCongruency;
using TaskPattern;

namespace EFMatRuleSwitch
{
    public class EFMatRuleSwitchTask : EFMatCongruencyTask
    {
        protected new EFMatRuleSwitchTaskConfig _taskConfig => Config as EFMatRuleSwitchTaskConfig;
        protected new EFMatRuleSwitchLetterNumberItemConfigurator _itemConfigurator => ItemConfigurator as EFMatRuleSwitchLetterNumberItemConfigurator;

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            EFMatCongruencyTaskTrialResult result = base.EvaluateTrial(trial, trialOutput) as EFMatCongruencyTaskTrialResult;
            string card = result.timedOut ? "  " : _taskConfig.cards[result.response];
            return new EFMatRuleSwitchTaskTrialResult
            {
                response = result.response,
                isCorrect = result.isCorrect,
                timedOut = result.timedOut,
                presentationTime = result.presentationTime,
                reactionTime = result.reactionTime,
                isSwitchTrial = result.isSwitchTrial,
                responseTime = Epoch.Time,
                letterNumberResponse = (card.Substring(0, 1).Trim(), card.Substring(1).Trim())
            };
        }

        protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult)
        {
            return new EFMatRuleSwitchFeedbackProperties
            {
                timingConfig = _taskConfig.TimingConfig as EFMatCongruencyTimingConfig,
                isCorrect = (trialResult as GeneralTaskTrialResult).isCorrect
            };
        }

        protected override void SetupLoggers()
        {
            base.SetupLoggers();
            (TrialLogger as EFMatTrialLogger).logName = (TaskSummaryLogger as EFMatSummaryLogger).logName = "EFMatRuleSwitch";
        }

        protected override void LogTrialOutput(ITaskTrialOutput trialOutput)
        {
            (TrialLogger as EFMatRuleSwitchLetterNumberTrialLogger).SetItemConfig1(_itemConfigurator);
            TrialLogger.AddResults(TrialResult, trialOutput);
        }

        protected override void AddResultsToAccumulator(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            (TaskAccumulator as EFMatRuleSwitchLetterNumberAccumulator).SetTrialData(_itemConfigurator.Trial());
            TaskAccumulator.AddResults(taskTrialResult, trialOutput);
        }
    }

    /// <summary>
    /// The settings of a rule-switch stage beside the congruency ones: the errors that fail a
    /// single-rule practice (letters or numbers) and the mixed one, and the two cards, left and
    /// right, a letter and a number each.
    /// </summary>
    public class EFMatRuleSwitchTaskConfig : EFMatCongruencyTaskConfig
    {
        public bool taskOnly;
        public int singlePracticeErrorsForRemedial = 2;
        public int mixedPracticeErrorsForRemedial = 3;
        public string[] cards;
    }

    public class EFMatRuleSwitchTaskTrialResult : EFMatCongruencyTaskTrialResult
    {
        public double responseTime;
        /// <summary>
        /// The letter and the number of the card tapped; empty for none.
        /// </summary>
        public (string, string) letterNumberResponse;
    }

    public class EFMatRuleSwitchFeedbackProperties : EFMatCongruencyFeedbackProperties
    {
    }

    public class EFMatRuleSwitchLetterNumberItemConfigurator : EFMatCongruencyItemConfigurator
    {
        public new EFMatCongruencyDatasetItem Trial()
        {
            return base.Trial;
        }
    }

    public class EFMatRuleSwitchLetterNumberAccumulator : EFMatAccumulator
    {
        private EFMatCongruencyDatasetItem _trial;

        public void SetTrialData(EFMatCongruencyDatasetItem trial)
        {
            _trial = trial;
        }

        protected override EFMatAccumulatorOutput CreateOutputObject()
        {
            return new EFMatRuleSwitchLetterNumberAccumulatorOutput();
        }

        protected override void DoAddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            EFMatRuleSwitchTaskTrialResult result = taskTrialResult as EFMatRuleSwitchTaskTrialResult;
            EFMatRuleSwitchLetterNumberAccumulatorOutput output = AccumulatorOutput as EFMatRuleSwitchLetterNumberAccumulatorOutput;
            bool letter = _trial.letterNumTrialType == EFMatCongruencyDatasetItem.LetterNumTrialType.Letter;
            foreach (EFMatTrialCounts counts in new[] { output.total, letter ? output.letter : output.number, result.isSwitchTrial ? output.switchTrials : output.nonSwitch })
            {
                counts.Add(result.isCorrect, result.timedOut, result.reactionTime);
            }
        }
    }

    /// <summary>
    /// The counts of all trials, the letter and the number trials, and the switch and the
    /// non-switch trials: hits, misses, no responses, accuracy and the hits' mean reaction time.
    /// </summary>
    public class EFMatRuleSwitchLetterNumberAccumulatorOutput : EFMatAccumulatorOutput
    {
        public EFMatTrialCounts total = new EFMatTrialCounts();
        public EFMatTrialCounts letter = new EFMatTrialCounts();
        public EFMatTrialCounts number = new EFMatTrialCounts();
        public EFMatTrialCounts switchTrials = new EFMatTrialCounts();
        public EFMatTrialCounts nonSwitch = new EFMatTrialCounts();

        public int totalTrials => total.trials;
        public int totalCorrect => total.correct;
        public int totalIncorrect => total.incorrect;
        public int totalNoResponse => total.noResponse;
        public double totalHitAccuracy => total.HitAccuracy;
        public double totalHitAverageReactionTime => total.MeanCorrectReactionTime;
        public int totalLetterHits => letter.correct;
        public int totalLetterMisses => letter.incorrect;
        public int totalLetterNoResponses => letter.noResponse;
        public double totalLetterHitAccuracy => letter.HitAccuracy;
        public double totalLetterHitAverageReactionTime => letter.MeanCorrectReactionTime;
        public int totalNumberHits => number.correct;
        public int totalNumberMisses => number.incorrect;
        public int totalNumberNoResponses => number.noResponse;
        public double totalNumberHitAccuracy => number.HitAccuracy;
        public double totalNumberHitAverageReactionTime => number.MeanCorrectReactionTime;
        public int totalSwitchHits => switchTrials.correct;
        public int totalSwitchMisses => switchTrials.incorrect;
        public int totalSwitchNoResponses => switchTrials.noResponse;
        public double totalSwitchHitAccuracy => switchTrials.HitAccuracy;
        public double totalSwitchHitAverageReactionTime => switchTrials.MeanCorrectReactionTime;
        public int totalNonSwitchHits => nonSwitch.correct;
        public int totalNonSwitchMisses => nonSwitch.incorrect;
        public int totalNonSwitchNoResponses => nonSwitch.noResponse;
        public double totalNonSwitchHitAccuracy => nonSwitch.HitAccuracy;
        public double totalNonSwitchHitAverageReactionTime => nonSwitch.MeanCorrectReactionTime;
    }
}
