namespace BGC.Audio
{
    /// <summary>
    /// One tone of a synthesized carrier. The carrier and glide groups that compose tones name
    /// it; no caller in the program makes or reads one.
    /// </summary>
    public readonly struct ComplexCarrierTone
    {
    }
}
