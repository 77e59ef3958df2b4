using BGC.Parameters;
using LightJson;
using Algorithm.AdaptiveDifficultyAlgorithm.RecencyWeightedAlgorithm;

namespace Algorithm.AdaptiveDifficultyAlgorithm
{
    /// <summary>
    /// The weighted accuracy rule (<see cref="WeightedAccuracyAlgorithmBase"/>) whose estimate
    /// starts at InitialRatio and restarts after each step up at ProgressionRatio. It is done when
    /// its termination rule says so.
    /// </summary>
    public abstract class RecencyWeightedAccuracyAlgorithm : WeightedAccuracyAlgorithmBase
    {
        [DisplayInputField("InitialRatio")]
        public double InitialRatio { get; set; }
        [DisplayInputField("ProgressionRatio")]
        public double ProgressionRatio { get; set; }

        [AppendSelection(typeof(TrialCountTermination))]
        public ITerminationRule TerminationRule { get; set; }

        /// <summary>
        /// The accuracy estimate as it stands after the last trial.
        /// </summary>
        public double CurrentAccuracy => _accuracy;

        protected override double FirstRatio => InitialRatio;

        protected override double ProgressionAccuracyRatio => ProgressionRatio;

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
