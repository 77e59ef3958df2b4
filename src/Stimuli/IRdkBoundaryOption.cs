/*
 * Creates a boundary handler from this option, under the Boundary Handler title.
 */
using BGC.Parameters;
using RDK;

namespace Stimuli
{
    [PropertyGroupTitle("Boundary Handler", "")]
    public interface IRdkBoundaryOption : IPropertyGroup
    {
        IBoundaryHandler CreateBoundary();
    }
}
