namespace Spatialization
{
    /// <summary>
    /// Three audio positions with implicit values Forward 0, Negative 1, Positive 2.
    /// </summary>
    public enum AudioPosition
    {
        Forward,
        Negative,
        Positive
    }
}
