namespace BGC.Parameters.Algorithms.SimpleStaircase
{
    /// <summary>
    /// The "Simple Staircase" choice of a stimulus task's outcome algorithm, as a task configuration
    /// selects it. The program holds no stimulus task that runs it, so it has no settings here.
    /// </summary>
    [PropertyChoiceTitle("Simple Staircase", "SimpleStaircase")]
    public class SimpleStaircaseAlgorithm : CommonPropertyGroup, IBinaryOutcomeAlgorithm
    {
    }
}
