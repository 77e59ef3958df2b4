namespace BGC.Audio.Synthesis
{
    /// <summary>
    /// A stretch of silence at the rate stimuli are rendered at, 44100 samples a second.
    /// </summary>
    public class SilenceStream : SampleBufferStream
    {
        public SilenceStream(int channels, int channelSamples)
            : base(new float[channels * channelSamples], channels, 44100)
        {
        }
    }
}
