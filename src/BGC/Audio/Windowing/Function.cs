namespace BGC.Audio.Windowing
{
    /// <summary>
    /// The shape of the ramps that window a sound at its onset and offset.
    /// </summary>
    public enum Function
    {
        Hamming = 0,
        BlackmanHarris
    }
}
