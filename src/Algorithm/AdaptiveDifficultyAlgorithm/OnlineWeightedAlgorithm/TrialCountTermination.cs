namespace Algorithm.AdaptiveDifficultyAlgorithm.OnlineWeightedAlgorithm
{
    /// <summary>
    /// The trial count rule (<see cref="TrialCountTerminationBase"/>) as this algorithm's
    /// <see cref="ITerminationRule"/>.
    /// </summary>
    public class TrialCountTermination : TrialCountTerminationBase, ITerminationRule
    {
    }
}
