using System;
using System.Linq;

namespace BGC.Audio.Visualization
{
    /// <summary>
    /// The power of a recording over time and its clipping.
    /// </summary>
    public static class PowerSpectralDensity
    {
        /// <summary>
        /// The power (dB re full scale) of each Hann-windowed segment of 2^windowExponent samples,
        /// the segments overlapping by overlapPercent: each segment's spectral density summed over
        /// all frequencies, which is its windowed mean square. A silent segment gives -infinity.
        /// </summary>
        public static double[] Decompose(float[] samples, int windowExponent, int overlapPercent)
        {
            int length = 1 << windowExponent;
            int step = Math.Max(1, length * (100 - overlapPercent) / 100);
            double[] window = Enumerable.Range(0, length).Select(i => 0.5 - 0.5 * Math.Cos(2.0 * Math.PI * i / (length - 1))).ToArray();
            double windowPower = window.Sum(w => w * w);
            return Enumerable.Range(0, Math.Max(0, (samples.Length - length) / step + 1))
                .Select(segment => Enumerable.Range(0, length).Sum(i => Math.Pow(window[i] * samples[segment * step + i], 2)) / windowPower)
                .Select(power => 10.0 * Math.Log10(power))
                .ToArray();
        }

        /// <summary>
        /// Whether more than percent % of the samples reach threshold in magnitude.
        /// </summary>
        public static bool IsClipped(float[] samples, float threshold, float percent) =>
            samples.Count(s => Math.Abs(s) >= threshold) * 100.0 > percent * samples.Length;
    }
}
