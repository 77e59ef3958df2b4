using BGC.Parameters;
using RDK;
using XRPsysCSF;

namespace Stimuli
{
    /// <summary>
    ///     A normalized gabor properties option for controlling the general properties (size,
    ///     location, properties, etc) of gabor stimuli.
    /// </summary>
    [PropertyGroupTitle("Gabor Properties")]
    public interface IGaborPropertiesOption : IPropertyGroup
    {
        /// <summary>
        ///     The size of the stimulus.
        /// </summary>
        double StimulusSize { get; }

        /// <summary>
        ///     The X axis location of the stimulus.
        /// </summary>
        int StimLocationX { get; }

        /// <summary>
        ///     The Y axis location of the stimulus.
        /// </summary>
        int StimLocationY { get; }

        /// <summary>
        ///     The background luminance of the task.
        /// </summary>
        double BackgroundLuminance { get; }

        /// <summary>
        ///     The peak amplitude of the stimulus (amount of deviation from the background).
        /// </summary>
        double PeakAmplitude { get; }

        /// <summary>
        ///     The size of the gaussian envelope of the stimulus.
        /// </summary>
        double GaussianEnvelope { get; }

        /// <summary>
        ///     The bar spatial frequency modulation of the stimulus.
        /// </summary>
        double SpatialFrequency { get; }

        /// <summary>
        ///     The ramp over which the stimulus fades into the background luminance.
        /// </summary>
        double Ramp { get; }

        /// <summary>
        ///     The gabor mode to use.
        /// </summary>
        IGaborModeOption GaborMode { get; }

        /// <summary>
        ///     The pedestal value of the gabor stimuli.
        /// </summary>
        double Pedestal { get; }
    }
}
