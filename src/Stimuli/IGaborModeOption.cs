using BGC.Parameters;
using RDK;
using XRPsysCSF;

namespace Stimuli
{
    /// <summary>
    ///     A normalized gabor mode option for controlling the spatial arrangement of gabor
    ///     stimuli (discridge vs annulus).
    /// </summary>
    [PropertyGroupTitle("Gabor Mode")]
    public interface IGaborModeOption : IPropertyGroup
    {
        /// <summary>
        ///     The number of left stimuli to create.
        /// </summary>
        int NumLefts { get; }

        /// <summary>
        ///     The number of right stimuli to create.
        /// </summary>
        int NumRights { get; }

        /// <summary>
        ///     Builds a behavior based on the properties in this gabor mode option.
        /// </summary>
        /// <returns>the behavior based off the parameters in the option</returns>
        IGaborModeBehavior BuildBehavior();
    }
}
