using BGC.Parameters;
using RDK;

namespace Stimuli
{
    /// <summary>
    ///     A normalized distribution option for controlling the range of directions per trial.
    /// </summary>
    [PropertyGroupTitle("Direction Distribution")]
    public interface IDirectionRangeDistributionOption : IPropertyGroup
    {
        /// <summary>
        ///     Applies the option to an RDK configuration.
        /// </summary>
        /// <param name="config">the configuration to apply distribution parameters to.</param>
        void ApplyToConfig(RdkConfig config);
    }
}
