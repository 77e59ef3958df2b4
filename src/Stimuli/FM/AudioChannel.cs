namespace Stimuli.FM
{
    /// <summary>
    /// The ear that carries the modulation: left and right are 0 and 1, the indices of the
    /// behavior array; random is the value before any ear has been drawn.
    /// </summary>
    public enum AudioChannel
    {
        left = 0,
        right,
        random
    }
}
