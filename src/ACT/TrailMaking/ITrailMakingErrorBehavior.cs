/*
 * Stop reasons, plus the Error Behavior property group that turns elapsed seconds and an error
 * count into a stop type and a soft-stop flag.
 */
using BGC.Parameters;

namespace ACT.TrailMaking
{
    /// <summary>
    /// Which stop reasons we use.
    /// </summary>
    public enum TrailMakingStopType
    {
        /// <summary>
        /// Zero, so a default-initialized stop type reads as None.
        /// </summary>
        None = 0,
        TooManyErrors = 1,
        TimesUp = 2
    }

    [PropertyGroupTitle("Error Behavior", "ErrorBehavior")]
    [PropertyGroupInfo("How the trail making task responds to errors.")]
    public interface ITrailMakingErrorBehavior : IPropertyGroup
    {
        /// <see cref="TrailMakingStopType"/>
        TrailMakingStopType ShouldStop(double secondsElapsed, int errorCount, out bool softStop);
    }
}
