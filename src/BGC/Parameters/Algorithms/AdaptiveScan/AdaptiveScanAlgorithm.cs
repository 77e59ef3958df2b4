namespace BGC.Parameters.Algorithms.AdaptiveScan
{
    /// <summary>
    /// The "Adaptive Scan" choice of a stimulus task's outcome algorithm, as a task configuration
    /// selects it. The program holds no stimulus task that runs it, so it has no settings here.
    /// </summary>
    [PropertyChoiceTitle("Adaptive Scan", "AdaptiveScan")]
    public class AdaptiveScanAlgorithm : CommonPropertyGroup, IBinaryOutcomeAlgorithm
    {
    }
}
