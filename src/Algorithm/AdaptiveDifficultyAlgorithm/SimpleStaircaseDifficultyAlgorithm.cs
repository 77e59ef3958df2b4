using BGC.Parameters;
using LightJson;
using Algorithm.AdaptiveDifficultyAlgorithm.SimpleStaircase;

namespace Algorithm.AdaptiveDifficultyAlgorithm
{
    /// <summary>
    /// A staircase: after NumHitsToProgress hits in a row the difficulty steps up by
    /// ProgressionStepSize, after NumErrorsToRegress errors in a row it steps down by
    /// RegressionStepSize, always within [MinimumDifficulty, MaximumDifficulty]. A step starts
    /// both runs afresh. It starts at StartingDifficulty (kept within the bounds) and is done when
    /// its termination rule says so. The subclasses declare the fields.
    /// </summary>
    public abstract class SimpleStaircaseDifficultyAlgorithm : AdaptiveDifficultyAlgorithmBase
    {
        [DisplayInputField("StartingDifficulty")]
        public int StartingDifficulty { get; set; }
        [DisplayInputField("MinimumDifficulty")]
        public int MinimumDifficulty { get; set; }
        [DisplayInputField("MaximumDifficulty")]
        public int MaximumDifficulty { get; set; }
        [DisplayInputField("NumHitsToProgress")]
        public int NumHitsToProgress { get; set; }
        [DisplayInputField("NumErrorsToRegress")]
        public int NumErrorsToRegress { get; set; }
        [DisplayInputField("ProgressionStepSize")]
        public int ProgressionStepSize { get; set; }
        [DisplayInputField("RegressionStepSize")]
        public int RegressionStepSize { get; set; }

        [AppendSelection(typeof(TrialCountTermination))]
        public ITerminationRule TerminationRule { get; set; }

        private int _hits;
        private int _errors;

        public override void Initialize()
        {
            Restart(Clamp(StartingDifficulty, MinimumDifficulty, MaximumDifficulty));
            _hits = 0;
            _errors = 0;
        }

        public override void ApplyAlgorithmInput(IAdaptiveDifficultyAlgorithm.AdaptiveDifficultyAlgorithmInput input)
        {
            StartingDifficulty = input.StartingDifficulty;
        }

        protected override void OnTrialResult(bool correct)
        {
            if (correct)
            {
                _errors = 0;
                if (++_hits >= NumHitsToProgress)
                {
                    _hits = 0;
                    Step(ProgressionStepSize, MinimumDifficulty, MaximumDifficulty);
                }
            }
            else
            {
                _hits = 0;
                if (++_errors >= NumErrorsToRegress)
                {
                    _errors = 0;
                    Step(-RegressionStepSize, MinimumDifficulty, MaximumDifficulty);
                }
            }
        }

        public override bool IsDone() => TerminationRule != null && TerminationRule.IsDone(_trials, _reversals);

        protected override void WriteState(JsonObject state)
        {
            state.Add("Hits", _hits).Add("Errors", _errors).Add("TerminationRule", TerminationRule?.SerializeState() ?? JsonValue.Null);
        }

        protected override void ReadState(JsonObject state)
        {
            _hits = state["Hits"].AsInteger;
            _errors = state["Errors"].AsInteger;
            TerminationRule?.DeserializeState(state["TerminationRule"]);
        }
    }
}
