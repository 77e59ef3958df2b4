using BGC.Parameters;
using Algorithm.AdaptiveDifficultyAlgorithm;

namespace Algorithm.ValueSource
{
    public static class ValueSourceExtensions
    {
        /// <summary>
        /// Hands the algorithm to each value source of the stage (or any property group) and of
        /// the groups nested in it, then initializes that source.
        /// </summary>
        public static void InitializeValueSources(this IPropertyGroup stage, IAdaptiveDifficultyAlgorithm algorithm)
        {
            foreach (var source in stage.GetAll<IValueSource>())
            {
                source.SetAlgorithm(algorithm);
                source.Initialize();
            }
        }
    }
}
