/*
 * Supplies the gap depth for the given target flag, grouped under the GapDepth key with an info
 * text describing how depth scales.
 */
using BGC.Parameters;
using Stimuli;

namespace Stimuli.GapDetection
{
    [PropertyGroupTitle("Gap Depth", "GapDepth")]
    [PropertyGroupInfo("The depth of the gap. A larger value depth corresponds to lower amplitude signals in the gap region.")]
    public interface IGapDepth : IPropertyGroup
    {
        double GetDepth(bool target);
    }
}
