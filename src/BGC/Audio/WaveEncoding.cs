using System;
using System.Collections.Generic;
using NAudio.Wave;

namespace BGC.Audio
{
    /// <summary>
    /// Reads WAV files (PCM or floating point), through NAudio.
    /// </summary>
    public static class WaveEncoding
    {
        /// <summary>
        /// The file's samples as a stream; false, with a null stream, when the file is missing or
        /// not a WAV file it can read.
        /// </summary>
        public static bool LoadBGCStream(string path, out IBGCStream stream)
        {
            stream = null;
            try
            {
                using (var reader = new WaveFileReader(path))
                {
                    ISampleProvider provider = reader.ToSampleProvider();
                    var samples = new List<float>();
                    var buffer = new float[4096 * reader.WaveFormat.Channels];
                    int read;
                    while ((read = provider.Read(buffer)) > 0)
                    {
                        samples.AddRange(new ArraySegment<float>(buffer, 0, read));
                    }
                    stream = new SampleBufferStream(samples.ToArray(), reader.WaveFormat.Channels, reader.WaveFormat.SampleRate);
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
