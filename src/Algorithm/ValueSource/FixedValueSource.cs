/*
 * Returns the configured Value on every call, ignoring the algorithm it is handed, so SetAlgorithm
 * and Initialize need no particular order.
 */
using BGC.Parameters;
using Algorithm.AdaptiveDifficultyAlgorithm;

namespace Algorithm.ValueSource
{
    /// <summary>
    /// Gives Value whatever the difficulty.
    /// </summary>
    [PropertyChoiceTitle("Fixed", "FixedValueSource")]
    [DoubleFieldDisplay("Value", "Value", 0.0)]
    public class FixedValueSource : CommonPropertyGroup, IValueSource
    {
        [DisplayInputField("Value")]
        public double Value { get; set; }

        public void SetAlgorithm(IAdaptiveDifficultyAlgorithm algorithm)
        {
        }

        public void Initialize()
        {
        }

        /// <summary>
        /// Reads the property on each call, so a change to Value shows in the next trial.
        /// </summary>
        public double GetValue() => Value;
    }
}
