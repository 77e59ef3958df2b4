namespace BGC.Parameters.Algorithms.ConstantStimulus
{
    /// <summary>
    /// The "Constant Stimulus" choice of a stimulus task's outcome algorithm, as a task configuration
    /// selects it. The program holds no stimulus task that runs it, so it has no settings here.
    /// </summary>
    [PropertyChoiceTitle("Constant Stimulus", "ConstantStimulus")]
    public class ConstantStimulusAlgorithm : CommonPropertyGroup, IBinaryOutcomeAlgorithm
    {
    }
}
