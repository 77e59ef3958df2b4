namespace Algorithm.AdaptiveDifficultyAlgorithm.BlockAccuracyAlgorithmRules
{
    /// <summary>
    /// The trial count rule (<see cref="TrialCountTerminationBase"/>) as this algorithm's
    /// <see cref="ITerminationRule"/>: it reads the host's trial count.
    /// </summary>
    public class TrialCountTermination : TrialCountTerminationBase, ITerminationRule
    {
        public bool IsDone(BlockAccuracyAlgorithm hostAlgorithm) => IsDone(hostAlgorithm.Trials, 0);
    }
}
