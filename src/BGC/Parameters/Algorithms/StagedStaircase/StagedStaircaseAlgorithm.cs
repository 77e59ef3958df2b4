namespace BGC.Parameters.Algorithms.StagedStaircase
{
    /// <summary>
    /// The "Staged Staircase" choice of a stimulus task's outcome algorithm, as a task configuration
    /// selects it. The program holds no stimulus task that runs it, so it has no settings here.
    /// </summary>
    [PropertyChoiceTitle("Staged Staircase", "StagedStaircase")]
    public class StagedStaircaseAlgorithm : CommonPropertyGroup, IBinaryOutcomeAlgorithm
    {
    }
}
