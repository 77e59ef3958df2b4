/*
 * Serves interleaved samples held in memory, read forward from a position that Reset returns to
 * zero; ReadAll, the WAV loader and the Ogg RMS measurement wrap decoded arrays in it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BGC.Audio
{
    /// <summary>
    /// A stream over samples held in memory, interleaved by channel.
    /// </summary>
    public class SampleBufferStream : IBGCStream
    {
        private readonly float[] _samples;
        private int _position;

        public int Channels { get; }
        public int ChannelSamples => _samples.Length / Channels;
        public int SamplingRate { get; }

        public SampleBufferStream(float[] samples, int channels, int samplingRate)
        {
            _samples = samples;
            Channels = channels;
            SamplingRate = samplingRate;
        }

        public int Read(float[] data, int offset, int count)
        {
            // Clamps to the samples left, so a read past the end returns 0, which ReadAll and
            // StreamConcatenator take as the end.
            int read = Math.Min(count, _samples.Length - _position);
            Array.Copy(_samples, _position, data, offset, read);
            _position += read;
            return read;
        }

        public void Reset() => _position = 0;

        public IEnumerable<double> GetChannelRMS() =>
            Enumerable.Range(0, Channels).Select(channel =>
            {
                double sum = 0.0;
                // Strides across frames: with 2 channels, channel 1 sums indices 1, 3, 5 and so
                // on.
                for (int i = channel; i < _samples.Length; i += Channels)
                {
                    sum += _samples[i] * _samples[i];
                }
                // An empty buffer gives 0 rather than NaN.
                return ChannelSamples == 0 ? 0.0 : Math.Sqrt(sum / ChannelSamples);
            }).ToArray();
    }
}
