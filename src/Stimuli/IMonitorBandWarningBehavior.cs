using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    ///     A normalized monitor band warning behavior option for tasks that take choice
    ///     selections from the subject.
    /// </summary>
    [PropertyGroupTitle("Warning Behavior", "")]
    public interface IMonitorBandWarningBehavior : IPropertyGroup
    {
        /// <summary>
        ///     Determines whether a particular amount of power is warning to the subject.
        /// </summary>
        /// <param name="power">the amount of power recorded from the subject</param>
        /// <returns>whether the provided power is considered warning or not</returns>
        bool IsWarning(double power);

        /// <summary>
        ///     Retrieves the score for a particular amount of power.
        /// </summary>
        /// <param name="power">the amount of power recorded from the subject</param>
        double GetScore(double power);

        /// <summary>
        ///     Whether a measured value (power) should be displayed or not.
        /// </summary>
        /// <returns>whether a value should be displayed or not</returns>
        bool ShouldDisplayMeasuredValues();
    }
}
