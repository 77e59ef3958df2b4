using System.Collections.Generic;

namespace BGC.Audio
{
    /// <summary>
    /// A sound as a stream of samples, interleaved by channel, read from its start on.
    /// </summary>
    public interface IBGCStream
    {
        int Channels { get; }

        /// <summary>
        /// The length: samples per channel.
        /// </summary>
        int ChannelSamples { get; }

        /// <summary>
        /// Samples per second (per channel).
        /// </summary>
        int SamplingRate { get; }

        /// <summary>
        /// Copies up to count samples from where the last read ended into data, from offset on.
        /// Returns how many it copied: fewer than count at the end, 0 past it.
        /// </summary>
        int Read(float[] data, int offset, int count);

        /// <summary>
        /// Reading starts again from the first sample.
        /// </summary>
        void Reset();

        /// <summary>
        /// The root mean square of each channel over the whole stream.
        /// </summary>
        IEnumerable<double> GetChannelRMS();
    }
}
