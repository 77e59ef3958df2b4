namespace BGC.Parameters.Algorithms
{
    /// <summary>
    /// The algorithm a stimulus task configuration selects to run its trials.
    /// </summary>
    [PropertyGroupTitle("Algorithm")]
    public interface IAlgorithm : IPropertyGroup
    {
    }

    /// <summary>
    /// An algorithm driven by each trial's correct or wrong outcome.
    /// </summary>
    public interface IBinaryOutcomeAlgorithm : IAlgorithm
    {
    }

    /// <summary>
    /// An algorithm driven by the value each trial's response gives.
    /// </summary>
    public interface IResponseCollectionAlgorithm : IAlgorithm
    {
    }
}
