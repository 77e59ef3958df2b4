using BGC.Parameters;

namespace Algorithm.AdaptiveDifficultyAlgorithm
{
    /// <summary>
    /// Keeps the difficulty at FixedDifficulty whatever the trials bring, and never ends.
    /// </summary>
    public abstract class FixedDifficultyAlgorithm : AdaptiveDifficultyAlgorithmBase
    {
        [DisplayInputField("FixedDifficulty")]
        public int FixedDifficulty { get; set; }

        public override void Initialize()
        {
            Restart(FixedDifficulty);
        }

        protected override void OnTrialResult(bool correct)
        {
        }

        public override bool IsDone() => false;
    }
}
