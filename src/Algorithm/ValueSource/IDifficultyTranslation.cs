/*
 * Difficulty Translation property group that maps an integer difficulty to a double value.
 */
using BGC.Parameters;

namespace Algorithm.ValueSource
{
    [PropertyGroupTitle("Difficulty Translation")]
    public interface IDifficultyTranslation : IPropertyGroup
    {
        void Initialize();

        double GetValue(int difficulty);
    }
}
