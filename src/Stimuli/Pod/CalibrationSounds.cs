using System;
using BGC.Audio;
using NAudio.Dsp;

namespace Stimuli.Pod
{
    /// <summary>
    /// The sounds that calibrate and verify the output: a pure tone or a band of noise, 30 s
    /// long, on one ear or both, at a given RMS.
    /// </summary>
    internal static class CalibrationSounds
    {
        /// <summary>
        /// The RMS that the Pod's calibration plays its streams at: a full-scale sine's. The Pod's
        /// attenuators bring them down to a level.
        /// </summary>
        public static readonly double ReferenceRMS = Math.Sqrt(0.5);

        /// <summary>
        /// The edges of the broad band.
        /// </summary>
        public const double BroadBandLower = 2000;
        public const double BroadBandUpper = 14000;

        private const int Seconds = 30;

        public static IBGCStream Tone(double frequency, AudioChannel channel, double rms, int samplingRate)
        {
            var samples = new float[Seconds * samplingRate];
            for (int i = 0; i < samples.Length; i++)
            {
                samples[i] = (float)Math.Sin(2.0 * Math.PI * frequency * i / samplingRate);
            }
            return OnChannel(samples, channel, rms, samplingRate);
        }

        /// <summary>
        /// White noise through two high-pass sections at the lower edge and two low-pass sections
        /// at the upper one.
        /// </summary>
        public static IBGCStream Band(double lower, double upper, AudioChannel channel, double rms, int samplingRate, System.Random random)
        {
            BiQuadFilter[] filters =
            {
                BiQuadFilter.HighPassFilter(samplingRate, (float)lower, 0.7071f), BiQuadFilter.HighPassFilter(samplingRate, (float)lower, 0.7071f),
                BiQuadFilter.LowPassFilter(samplingRate, (float)upper, 0.7071f), BiQuadFilter.LowPassFilter(samplingRate, (float)upper, 0.7071f),
            };
            var samples = new float[Seconds * samplingRate];
            for (int i = 0; i < samples.Length; i++)
            {
                float sample = (float)(2.0 * random.NextDouble() - 1.0);
                foreach (BiQuadFilter filter in filters)
                {
                    sample = filter.Transform(sample);
                }
                samples[i] = sample;
            }
            return OnChannel(samples, channel, rms, samplingRate);
        }

        /// <summary>
        /// The edges of the narrow band about a centre frequency, as the Pod's calibration measures
        /// it: a sixth of an octave to each side below 8 kHz, a twelfth from there up.
        /// </summary>
        public static (double lower, double upper) NarrowBand(double center)
        {
            double factor = center < 8000 ? Math.Pow(2, 1.0 / 6.0) : Math.Pow(2, 1.0 / 12.0);
            return (center / factor, center * factor);
        }

        /// <summary>
        /// In stereo, on the channel's ears (the other silent), scaled to the RMS.
        /// </summary>
        private static IBGCStream OnChannel(float[] samples, AudioChannel channel, double rms, int samplingRate)
        {
            var data = new float[2 * samples.Length];
            for (int i = 0; i < samples.Length; i++)
            {
                data[2 * i] = channel == AudioChannel.Right ? 0f : samples[i];
                data[2 * i + 1] = channel == AudioChannel.Left ? 0f : samples[i];
            }
            return new SampleBufferStream(data, 2, samplingRate).StandardizeRMS(rms);
        }
    }

    /// <summary>
    /// Builds each sound of its stimulus, from the stimulus's settings as they stand, with the
    /// function it is given.
    /// </summary>
    internal class CalibrationRenderer : SoundBase
    {
        private readonly Func<System.Random, IBGCStream> build;

        public CalibrationRenderer(StimulusBase stimulus, Func<System.Random, IBGCStream> build) : base(stimulus)
        {
            this.build = build;
        }

        protected override IBGCStream BuildBuffer(bool target, int index) => build(Randomizer);
    }
}
