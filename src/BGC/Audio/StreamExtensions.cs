using System;
using System.Linq;

namespace BGC.Audio
{
    /// <summary>
    /// The steps that prepare a recorded sound for presentation. Each reads the whole stream
    /// from its start and gives a new stream.
    /// </summary>
    public static class StreamExtensions
    {
        /// <summary>
        /// Scaled so that its loudest channel has the given RMS (by default the standard RMS that
        /// presentation levels are reckoned from). A silent stream stays silent.
        /// </summary>
        public static IBGCStream StandardizeRMS(this IBGCStream stream, double rms = Normalization.StandardRMS)
        {
            double loudest = stream.GetChannelRMS().DefaultIfEmpty(0.0).Max();
            return stream.Scaled(loudest == 0.0 ? 1.0 : rms / loudest);
        }

        /// <summary>
        /// Ramped up over its first samples and down over its last (at most half its length
        /// each), with the halves of the window function.
        /// </summary>
        public static IBGCStream Window(this IBGCStream stream, Windowing.Function function, int samples)
        {
            float[] data = stream.ReadAll();
            int channels = stream.Channels;
            int length = data.Length / channels;
            int ramp = Math.Min(samples, length / 2);
            for (int i = 0; i < ramp; i++)
            {
                float gain = (float)WindowValue(function, i, 2 * ramp);
                for (int channel = 0; channel < channels; channel++)
                {
                    data[i * channels + channel] *= gain;
                    data[(length - 1 - i) * channels + channel] *= gain;
                }
            }
            return new SampleBufferStream(data, channels, stream.SamplingRate);
        }

        /// <summary>
        /// Set between the given counts of silent samples (per channel) before and after it.
        /// </summary>
        public static IBGCStream Center(this IBGCStream stream, int preSamples, int postSamples)
        {
            float[] data = stream.ReadAll();
            int channels = stream.Channels;
            var padded = new float[data.Length + (preSamples + postSamples) * channels];
            Array.Copy(data, 0, padded, preSamples * channels, data.Length);
            return new SampleBufferStream(padded, channels, stream.SamplingRate);
        }

        /// <summary>
        /// Scaled to play at the given level (dB) on the uncalibrated output, held under the
        /// default safety limit when safetyLimit is set.
        /// </summary>
        public static IBGCStream Normalize(this IBGCStream stream, double level, bool safetyLimit)
        {
            Normalization.GetAmplitudeFactors(level, level, out double factor, out _, Calibration.Source.maximumUnaltered,
                safetyLimit ? Normalization.DefaultSafetyLimit : double.PositiveInfinity);
            return stream.StandardizeRMS(Normalization.StandardRMS * factor);
        }

        /// <summary>
        /// The samples of the whole stream, read from its start.
        /// </summary>
        internal static float[] ReadAll(this IBGCStream stream)
        {
            stream.Reset();
            var data = new float[stream.ChannelSamples * stream.Channels];
            int read = 0;
            int got;
            while (read < data.Length && (got = stream.Read(data, read, data.Length - read)) > 0)
            {
                read += got;
            }
            stream.Reset();
            return data;
        }

        private static IBGCStream Scaled(this IBGCStream stream, double factor)
        {
            float[] data = stream.ReadAll();
            for (int i = 0; i < data.Length; i++)
            {
                data[i] *= (float)factor;
            }
            return new SampleBufferStream(data, stream.Channels, stream.SamplingRate);
        }

        /// <summary>
        /// The window function of the given length at sample n.
        /// </summary>
        private static double WindowValue(Windowing.Function function, int n, int length)
        {
            double x = 2.0 * Math.PI * n / (length - 1);
            switch (function)
            {
                case Windowing.Function.BlackmanHarris:
                    return 0.35875 - 0.48829 * Math.Cos(x) + 0.14128 * Math.Cos(2 * x) - 0.01168 * Math.Cos(3 * x);
                case Windowing.Function.Hamming:
                default:
                    return 0.54 - 0.46 * Math.Cos(x);
            }
        }
    }
}
