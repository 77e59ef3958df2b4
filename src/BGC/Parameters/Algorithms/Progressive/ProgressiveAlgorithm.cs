namespace BGC.Parameters.Algorithms.Progressive
{
    /// <summary>
    /// The "Progressive" choice of a stimulus task's outcome algorithm, as a task configuration
    /// selects it. The program holds no stimulus task that runs it, so it has no settings here.
    /// </summary>
    [PropertyChoiceTitle("Progressive", "Progressive")]
    public class ProgressiveAlgorithm : CommonPropertyGroup, IBinaryOutcomeAlgorithm
    {
    }
}
