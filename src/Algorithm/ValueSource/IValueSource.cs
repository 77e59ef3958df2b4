using BGC.Parameters;
using Algorithm.AdaptiveDifficultyAlgorithm;

namespace Algorithm.ValueSource
{
    /// <summary>
    /// Gives a task one of its stimulus values (a size, a contrast...), fixed or following the
    /// difficulty of the stage's algorithm. The task hands it the algorithm, initializes it, then
    /// reads GetValue for each trial.
    /// </summary>
    [PropertyGroupTitle("Value Source")]
    public interface IValueSource : IPropertyGroup
    {
        void SetAlgorithm(IAdaptiveDifficultyAlgorithm algorithm);

        void Initialize();

        double GetValue();
    }
}
