using System.Collections.Generic;
using System.IO;
using System.Linq;
using NVorbis;

namespace BGC.Audio
{
    /// <summary>
    /// A stream over an Ogg Vorbis file, decoded as it is read.
    /// </summary>
    public class OggBGCStream : IBGCStream
    {
        private readonly VorbisReader _reader;
        private double[] _channelRMS;

        public int Channels => _reader.Channels;
        public int ChannelSamples => (int)_reader.TotalSamples;
        public int SamplingRate => _reader.SampleRate;

        /// <summary>
        /// channelRMS is each channel's RMS where it is known already; null has it measured when
        /// first asked for. closeStream closes the file with the reader.
        /// </summary>
        public OggBGCStream(Stream stream, double[] channelRMS, bool closeStream)
        {
            _reader = new VorbisReader(stream, closeStream);
            _channelRMS = channelRMS;
        }

        public int Read(float[] data, int offset, int count) => _reader.ReadSamples(data, offset, count);

        public void Reset() => _reader.SamplePosition = 0;

        public IEnumerable<double> GetChannelRMS() =>
            _channelRMS ??= new SampleBufferStream(this.ReadAll(), Channels, SamplingRate).GetChannelRMS().ToArray();
    }
}
