namespace BGC.Parameters.Algorithms.Scripted
{
    /// <summary>
    /// The "Scripted" choice of a stimulus task's outcome algorithm, as a task configuration
    /// selects it. The program holds no stimulus task that runs it, so it has no settings here.
    /// </summary>
    [PropertyChoiceTitle("Scripted", "Scripted")]
    public class ScriptedAlgorithm : CommonPropertyGroup, IBinaryOutcomeAlgorithm
    {
    }
}
