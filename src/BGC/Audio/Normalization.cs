using System;

namespace BGC.Audio
{
    /// <summary>
    /// Presentation levels (dB SPL) as amplitude factors on streams of the standard RMS.
    /// </summary>
    public static class Normalization
    {
        /// <summary>
        /// The RMS streams are standardized to before they are scaled to a level.
        /// </summary>
        public const double StandardRMS = 0.0078125;

        /// <summary>
        /// The level a stream of the standard RMS plays at, unscaled, on the uncalibrated output.
        /// </summary>
        public const double ReferenceLevel = 80.0;

        /// <summary>
        /// The highest level played where no other limit is set.
        /// </summary>
        public const double DefaultSafetyLimit = 90.0;

        /// <summary>
        /// The factors that scale a standard-RMS stream's left and right channels to the given
        /// levels, each level held under the safety limit. An infinitely low level gives 0. The
        /// source maximumUnaltered reckons levels from the reference level.
        /// </summary>
        public static void GetAmplitudeFactors(double levelLeft, double levelRight, out double left, out double right,
            Calibration.Source source, double safetyLimit)
        {
            left = Factor(levelLeft, safetyLimit);
            right = Factor(levelRight, safetyLimit);
        }

        private static double Factor(double level, double safetyLimit) =>
            Math.Pow(10.0, (Math.Min(level, safetyLimit) - ReferenceLevel) / 20.0);
    }
}
