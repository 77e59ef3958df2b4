using BGC.Parameters;
using LightJson;
using Algorithm.AdaptiveDifficultyAlgorithm.OnlineWeightedAlgorithm;

namespace Algorithm.AdaptiveDifficultyAlgorithm
{
    /// <summary>
    /// The weighted accuracy rule (<see cref="WeightedAccuracyAlgorithmBase"/>) whose estimate
    /// starts, and restarts after each step up, at StartingRatio. It is done when its termination
    /// rule says so.
    /// </summary>
    public abstract class OnlineWeightedAccuracyAlgorithm : WeightedAccuracyAlgorithmBase
    {
        [DisplayInputField("StartingRatio")]
        public double StartingRatio { get; set; }

        [AppendSelection(typeof(TrialCountTermination))]
        public ITerminationRule TerminationRule { get; set; }

        protected override double FirstRatio => StartingRatio;

        protected override double ProgressionAccuracyRatio => StartingRatio;

        public override bool IsDone() => TerminationRule != null && TerminationRule.IsDone(_trials, _reversals);

        protected override void WriteState(JsonObject state)
        {
            base.WriteState(state);
            state.Add("TerminationRule", TerminationRule?.SerializeState() ?? JsonValue.Null);
        }

        protected override void ReadState(JsonObject state)
        {
            base.ReadState(state);
            TerminationRule?.DeserializeState(state["TerminationRule"]);
        }
    }
}
