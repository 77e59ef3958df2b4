namespace BGC.Audio
{
    /// <summary>
    /// The waveform of a synthesized carrier, as a carrier composition gives it; no caller in
    /// the program reads one.
    /// </summary>
    public interface IWaveform
    {
    }
}
