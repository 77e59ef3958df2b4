namespace BGC.Parameters.Algorithms.FixedPresentation
{
    /// <summary>
    /// The "Fixed Presentation" choice of a stimulus task's outcome algorithm, as a task configuration
    /// selects it. The program holds no stimulus task that runs it, so it has no settings here.
    /// </summary>
    [PropertyChoiceTitle("Fixed Presentation", "FixedPresentation")]
    public class FixedPresentationAlgorithm : CommonPropertyGroup, IBinaryOutcomeAlgorithm
    {
    }
}
