using System;
using System.Collections.Generic;
using System.Linq;

namespace BGC.Audio.Filters
{
    /// <summary>
    /// The streams added to it, played one after the other. They share the channel count and
    /// rate of the first.
    /// </summary>
    public class StreamConcatenator : IBGCStream
    {
        private readonly List<IBGCStream> _streams = new List<IBGCStream>();
        private int _current;

        public int Channels => _streams.Count == 0 ? 1 : _streams[0].Channels;
        public int ChannelSamples => _streams.Sum(stream => stream.ChannelSamples);
        public int SamplingRate => _streams.Count == 0 ? 44100 : _streams[0].SamplingRate;

        public void AddStream(IBGCStream stream) => _streams.Add(stream);

        public int Read(float[] data, int offset, int count)
        {
            int read = 0;
            while (read < count && _current < _streams.Count)
            {
                int got = _streams[_current].Read(data, offset + read, count - read);
                read += got;
                if (got == 0)
                {
                    _current++;
                }
            }
            return read;
        }

        public void Reset()
        {
            _streams.ForEach(stream => stream.Reset());
            _current = 0;
        }

        /// <summary>
        /// Each channel's mean square is its parts' mean squares weighted by their lengths.
        /// </summary>
        public IEnumerable<double> GetChannelRMS()
        {
            var squares = new double[Channels];
            foreach (var stream in _streams)
            {
                int channel = 0;
                foreach (double rms in stream.GetChannelRMS())
                {
                    squares[channel++] += rms * rms * stream.ChannelSamples;
                }
            }
            int length = ChannelSamples;
            return squares.Select(square => length == 0 ? 0.0 : Math.Sqrt(square / length)).ToArray();
        }
    }
}
