using BGC.Parameters;

namespace Algorithm.AdaptiveDifficultyAlgorithm.SimpleStaircase
{
    /// <summary>
    /// Determines how <see cref="SimpleStaircaseAlgorithm"/>'s step size should change
    ///  in response to long streaks of correct/error answers.
    /// </summary>
    [PropertyGroupTitle("Streak Behavior")]
    public interface IStreakBehavior : IPropertyGroup
    {
        /// <summary>
        /// Returning baseStepMagnitude unchanged means correct streaks do not affect the step size.
        /// </summary>
        int GetProgressionStepMagnitude(int baseStepMagnitude, int correctStreak);

        /// <summary>
        /// Same contract as the method above, applied to runs of errors.
        /// </summary>
        int GetRegressionStepMagnitude(int baseStepMagnitude, int errorStreak);
    }
}
