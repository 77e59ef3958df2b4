namespace Algorithm.AdaptiveDifficultyAlgorithm
{
    /// <summary>
    /// When an adaptive difficulty algorithm implements this interface, it provides
    /// a progress estimate which can be used by a <see cref="TrialBlock"/> with
    /// an <see cref="AdaptiveAlgorithmNumTrials"/>
    /// </summary>
    public interface IAlgorithmWithProgress
    {
        /// <summary>
        /// A real number in [0,1] which represents how far along this adaptive
        /// difficulty algorithm has progressed.
        /// </summary>
        double Progress { get; }
    }
}
