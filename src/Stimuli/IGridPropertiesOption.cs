using BGC.Parameters;
using RDK;

namespace Stimuli
{
    /// <summary>
    ///     A normalized grid properties option for controlling the arrangement and properties
    ///     of stimuli patches.
    /// </summary>
    [PropertyGroupTitle("Grid Properties")]
    public interface IGridPropertiesOption : IPropertyGroup
    {
        /// <summary>
        ///     The number of spots vertically.
        /// </summary>
        int NumSpotsVertical { get; }

        /// <summary>
        ///     The vertical degree separation between the grid points.
        /// </summary>
        double VerticalDegreeSeparation { get; }

        /// <summary>
        ///     The number of spots horizontally.
        /// </summary>
        int NumSpotsHorizontal { get; }

        /// <summary>
        ///     The horizontal degree separation between the grid points.
        /// </summary>
        double HorizontalDegreeSeparation { get; }
    }
}
