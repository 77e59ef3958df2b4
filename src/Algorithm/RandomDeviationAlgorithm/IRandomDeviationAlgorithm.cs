/*
 * Random Deviation Algorithm property group that produces a double deviation value on each call.
 */
using BGC.Parameters;

namespace Algorithm.RandomDeviationAlgorithm
{
    [PropertyGroupTitle("Random Deviation Algorithm")]
    public interface IRandomDeviationAlgorithm : IPropertyGroup
    {
        double GetDeviation();
    }
}
