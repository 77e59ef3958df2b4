/*
 * Turns each magnitude comparison trial into a log row and keeps the counts for its summary. Both
 * read trial data set from outside: the logger through SetItemConfig and the accumulator through
 * SetTrialData. These calls must come before a row is written or a condition is read, since the
 * row is taken from the configurator's current trialIndex.
 */
using EFMat;
using EFMatComparison;
using LightJson;
using TaskPattern;

namespace EFMatMagnitude
{
    /// <summary>
    /// Writes a comparison trial's row: the pair, the larger one's side, the answer and its
    /// times.
    /// </summary>
    public class EFMatMagnitudeTrialLogger : EFMatPartTrialLogger
    {
        /// <summary>
        /// TrialRow reads the configurator's current trial, so it must be set and still pointing at
        /// the trial being logged.
        /// </summary>
        private EFMatMagnitudeItemConfigurator _itemConfigurator;

        public void SetItemConfig(EFMatMagnitudeItemConfigurator itemConfigurator)
        {
            _itemConfigurator = itemConfigurator;
        }

        protected override JsonObject TrialRow(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            EFMatMagnitudeTaskTrialResult result = taskTrialResult as EFMatMagnitudeTaskTrialResult;
            EFMatMagnitudeResponderOutput responder = ResponderOutput(trialOutput) as EFMatMagnitudeResponderOutput;
            EFMatComparisonDatasetItem trial = _itemConfigurator.Trial();
            // TrialNumber is the 0-based index. CorrectResponse is 0 only when Number1 is strictly
            // larger and 1 otherwise, so the pair 3 and 3 logs 1.
            return new JsonObject()
                .Add("TrialNumber", _itemConfigurator.trialIndex)
                .Add("StimType", trial.stimType.ToString())
                .Add("ProblemType", trial.problemType)
                .Add("Number1", trial.numberPair.Number1)
                .Add("Number2", trial.numberPair.Number2)
                .Add("Condition", trial.condition)
                .Add("Size1", trial.size1)
                .Add("Size2", trial.size2)
                .Add("CorrectResponse", trial.numberPair.Number1Value > trial.numberPair.Number2Value ? 0 : 1)
                .Add("Response", responder.tappedIndex)
                .Add("IsCorrect", result.isCorrect)
                .Add("TimedOut", result.timedOut)
                .Add("IsSwitchTrial", result.isSwitchTrial)
                .Add("PresentationTime", result.presentationTime)
                .Add("ResponseTime", result.responseTime)
                .Add("ReactionTime", CalculateReactionTime(responder.startTime, result.responseTime, result.timedOut));
        }
    }

    /// <summary>
    /// Counts the trials, their switch trials and, for Stroop trials, each condition.
    /// </summary>
    public class EFMatMagnitudeAccumulator : EFMatTrialCountsAccumulator
    {
        /// <summary>
        /// Null until SetTrialData is called; Condition then returns null through the
        /// null-conditional read.
        /// </summary>
        private EFMatComparisonDatasetItem _trial;

        public void SetTrialData(EFMatComparisonDatasetItem trial)
        {
            _trial = trial;
        }

        /// <summary>
        /// The magnitude result keeps its own timedOut.
        /// </summary>
        protected override bool TimedOut(ITaskTrialResult taskTrialResult)
        {
            // An as-cast: a result of another type gives null, and reading timedOut then throws
            // NullReferenceException.
            return (taskTrialResult as EFMatMagnitudeTaskTrialResult).timedOut;
        }

        protected override bool IsSwitchTrial(ITaskTrialResult taskTrialResult)
        {
            return (taskTrialResult as EFMatMagnitudeTaskTrialResult).isSwitchTrial;
        }

        protected override string Condition()
        {
            return _trial?.condition;
        }
    }
}
