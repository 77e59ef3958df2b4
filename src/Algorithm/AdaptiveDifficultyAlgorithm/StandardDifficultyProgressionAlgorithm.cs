using BGC.Parameters;

namespace Algorithm.AdaptiveDifficultyAlgorithm
{
    /// <summary>
    /// The standard progression (<see cref="StandardProgressionAlgorithmBase"/>) where a level is
    /// passed with at least MinimumCorrectToAdvance correct trials.
    /// </summary>
    public abstract class StandardDifficultyProgressionAlgorithm : StandardProgressionAlgorithmBase
    {
        [DisplayInputField("MinimumCorrectToAdvance")]
        public int MinimumCorrectToAdvance { get; set; }

        protected override bool? LevelOutcome(int correct, int errors, int remaining)
        {
            if (correct >= MinimumCorrectToAdvance)
            {
                return true;
            }
            return correct + remaining < MinimumCorrectToAdvance ? false : (bool?)null;
        }
    }
}
