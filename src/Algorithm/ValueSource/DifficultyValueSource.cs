/*
 * Reads the current difficulty from the algorithm passed to SetAlgorithm and maps it through
 * Translation, whose Initialize runs in this source's Initialize.
 */
using BGC.Parameters;
using Algorithm.AdaptiveDifficultyAlgorithm;

namespace Algorithm.ValueSource
{
    /// <summary>
    /// Gives the algorithm's current difficulty as its translation maps it.
    /// </summary>
    [PropertyChoiceTitle("Difficulty", "DifficultyValueSource")]
    public class DifficultyValueSource : CommonPropertyGroup, IValueSource
    {
        [AppendSelection(typeof(LinearDifficultyTranslation))]
        public IDifficultyTranslation Translation { get; set; }

        private IAdaptiveDifficultyAlgorithm _algorithm;

        public void SetAlgorithm(IAdaptiveDifficultyAlgorithm algorithm)
        {
            _algorithm = algorithm;
        }

        public void Initialize()
        {
            Translation.Initialize();
        }

        /// <summary>
        /// SetAlgorithm must come first; with a linear translation of start 10 and step -2,
        /// difficulty 3 gives 10 + (-2)(3 - 1) = 6.
        /// </summary>
        public double GetValue() => Translation.GetValue(_algorithm.Difficulty);
    }
}
