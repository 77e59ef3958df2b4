using EFMat;
using LightJson;
using TaskPattern;

namespace EFMatCongruency
{
    /// <summary>
    /// Writes a congruency trial's row: its block, the shape and where it showed, the side to tap,
    /// the answer and its times.
    /// </summary>
    public class EFMatCongruencyTrialLogger : EFMatPartTrialLogger
    {
        private EFMatCongruencyItemConfigurator _itemConfigurator;

        public void SetItemConfig(EFMatCongruencyItemConfigurator itemConfigurator)
        {
            _itemConfigurator = itemConfigurator;
        }

        protected override JsonObject TrialRow(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            EFMatCongruencyTaskTrialResult result = taskTrialResult as EFMatCongruencyTaskTrialResult;
            EFMatCongruencyDatasetItem trial = _itemConfigurator.Trial;
            return new JsonObject()
                .Add("TrialNumber", _itemConfigurator.trialIndex)
                .Add("Block", _itemConfigurator.Dataset.block)
                .Add("Shape", trial.isA ? "A" : "B")
                .Add("Side", trial.side)
                .Add("Condition", trial.Condition)
                .Add("JitterX", trial.jitterX)
                .Add("JitterY", trial.jitterY)
                .Add("CorrectResponse", trial.correctResponse)
                .Add("Response", result.response)
                .Add("IsCorrect", result.isCorrect)
                .Add("TimedOut", result.timedOut)
                .Add("IsSwitchTrial", result.isSwitchTrial)
                .Add("PresentationTime", result.presentationTime)
                .Add("ReactionTime", result.reactionTime);
        }
    }

    /// <summary>
    /// Counts the trials, their switch trials and each condition: target and non-target, or
    /// congruent and incongruent flankers.
    /// </summary>
    public class EFMatCongruencyAccumulator : EFMatTrialCountsAccumulator
    {
        private EFMatCongruencyDatasetItem _trial;

        public void SetTrialData(EFMatCongruencyDatasetItem trial)
        {
            _trial = trial;
        }

        protected override bool IsSwitchTrial(ITaskTrialResult taskTrialResult)
        {
            return (taskTrialResult as EFMatCongruencyTaskTrialResult).isSwitchTrial;
        }

        protected override string Condition()
        {
            return _trial.Condition;
        }
    }
}
