/*
 * Stimulus view config that adds the left and right comparison items handed to the item presenter
 * on each present.
 */
using EFMat;
using EFMatComparison;

namespace EFMatMagnitude
{
    public class EFMatMagnitudeStimulusViewConfig : EFMatComparisonStimulusViewConfig
    {
        public EFMatComparisonItemConfig stimConfigLeft;
        public EFMatComparisonItemConfig stimConfigRight;
    }
}
