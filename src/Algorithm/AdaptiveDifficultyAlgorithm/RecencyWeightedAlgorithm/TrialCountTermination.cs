namespace Algorithm.AdaptiveDifficultyAlgorithm.RecencyWeightedAlgorithm
{
    /// <summary>
    /// The trial count rule (<see cref="TrialCountTerminationBase"/>) as this algorithm's
    /// <see cref="ITerminationRule"/>.
    /// </summary>
    public class TrialCountTermination : TrialCountTerminationBase, ITerminationRule
    {
    }
}
