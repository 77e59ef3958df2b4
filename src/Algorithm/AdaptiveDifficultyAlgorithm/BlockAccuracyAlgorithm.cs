using BGC.Parameters;
using LightJson;
using Algorithm.AdaptiveDifficultyAlgorithm.BlockAccuracyAlgorithmRules;

namespace Algorithm.AdaptiveDifficultyAlgorithm
{
    /// <summary>
    /// Runs trials in blocks of TrialsPerBlock from StartingDifficulty. A block with at least
    /// MinimumCorrectToAdvance correct trials moves the difficulty one level up, to at most
    /// MaximumDifficulty; a block with fewer repeats the level. With ShortCircuiting a block ends
    /// as soon as its outcome is certain. It is done when its termination rule, if it has one,
    /// says so.
    /// </summary>
    public abstract class BlockAccuracyAlgorithm : AdaptiveDifficultyAlgorithmBase
    {
        [DisplayInputField("StartingDifficulty")]
        public int StartingDifficulty { get; set; }
        [DisplayInputField("MaximumDifficulty")]
        public int MaximumDifficulty { get; set; }
        [DisplayInputField("TrialsPerBlock")]
        public int TrialsPerBlock { get; set; }
        [DisplayInputField("MinimumCorrectToAdvance")]
        public int MinimumCorrectToAdvance { get; set; }
        [DisplayInputField("ShortCircuiting")]
        public bool ShortCircuiting { get; set; }

        [AppendSelection(typeof(TrialCountTermination))]
        public ITerminationRule TerminationRule { get; set; }

        public int Trials => _trials;

        private int _blockCorrect;
        private int _blockErrors;

        public override void Initialize()
        {
            Restart(StartingDifficulty);
            _blockCorrect = 0;
            _blockErrors = 0;
        }

        public override void ApplyAlgorithmInput(IAdaptiveDifficultyAlgorithm.AdaptiveDifficultyAlgorithmInput input)
        {
            StartingDifficulty = input.StartingDifficulty;
        }

        protected override void OnTrialResult(bool correct)
        {
            if (correct)
            {
                _blockCorrect++;
            }
            else
            {
                _blockErrors++;
            }
            int remaining = TrialsPerBlock - _blockCorrect - _blockErrors;
            bool passed = _blockCorrect >= MinimumCorrectToAdvance;
            bool failed = _blockCorrect + remaining < MinimumCorrectToAdvance;
            if (remaining > 0 && !(ShortCircuiting && (passed || failed)))
            {
                return;
            }
            _blockCorrect = 0;
            _blockErrors = 0;
            if (passed && Difficulty < MaximumDifficulty)
            {
                Difficulty++;
            }
        }

        public override bool IsDone() => TerminationRule != null && TerminationRule.IsDone(this);

        protected override void WriteState(JsonObject state)
        {
            state.Add("BlockCorrect", _blockCorrect).Add("BlockErrors", _blockErrors).Add("TerminationRule", TerminationRule?.SerializeState() ?? JsonValue.Null);
        }

        protected override void ReadState(JsonObject state)
        {
            _blockCorrect = state["BlockCorrect"].AsInteger;
            _blockErrors = state["BlockErrors"].AsInteger;
            TerminationRule?.DeserializeState(state["TerminationRule"]);
        }
    }
}
