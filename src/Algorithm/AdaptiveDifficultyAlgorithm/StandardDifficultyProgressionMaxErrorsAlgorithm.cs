using BGC.Parameters;

namespace Algorithm.AdaptiveDifficultyAlgorithm
{
    /// <summary>
    /// The standard progression (<see cref="StandardProgressionAlgorithmBase"/>) where a level is
    /// passed with at most MaximumErrorsToAdvance errors.
    /// </summary>
    public abstract class StandardDifficultyProgressionMaxErrorsAlgorithm : StandardProgressionAlgorithmBase
    {
        [DisplayInputField("MaximumErrorsToAdvance")]
        public int MaximumErrorsToAdvance { get; set; }

        protected override bool? LevelOutcome(int correct, int errors, int remaining)
        {
            if (errors > MaximumErrorsToAdvance)
            {
                return false;
            }
            return errors + remaining <= MaximumErrorsToAdvance ? true : (bool?)null;
        }
    }
}
