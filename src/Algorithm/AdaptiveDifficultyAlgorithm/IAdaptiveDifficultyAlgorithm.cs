using BGC.Parameters;

namespace Algorithm.AdaptiveDifficultyAlgorithm
{
    /// <summary>
    /// Moves a task's difficulty level with the outcome of each trial. The task calls Initialize
    /// before its first trial, reads Difficulty for each trial, submits each trial's outcome, and
    /// stops when IsDone says the algorithm has reached its end.
    /// </summary>
    [PropertyGroupTitle("Adaptive Difficulty Algorithm")]
    public interface IAdaptiveDifficultyAlgorithm : IPropertyGroup
    {
        /// <summary>
        /// Starts a run: the difficulty goes to its starting level and every count is cleared.
        /// </summary>
        void Initialize();

        /// <summary>
        /// The difficulty level of the next trial.
        /// </summary>
        int Difficulty { get; }

        void SubmitTrialResult(bool correct);

        /// <summary>
        /// True once the algorithm's own end is reached; one that has none never is.
        /// </summary>
        bool IsDone();

        /// <summary>
        /// Takes values the stage gives at run time in place of the algorithm's settings. They
        /// last beyond the next Initialize.
        /// </summary>
        void ApplyAlgorithmInput(AdaptiveDifficultyAlgorithmInput input);

        public class AdaptiveDifficultyAlgorithmInput
        {
            public int StartingDifficulty { get; }

            public AdaptiveDifficultyAlgorithmInput(int startingDifficulty)
            {
                StartingDifficulty = startingDifficulty;
            }
        }
    }
}
