namespace BGC.Audio
{
    /// <summary>
    /// The ear or ears a sound is presented to. Left and Right are 0 and 1, so a random ear is
    /// drawn as (AudioChannel)Randomizer.Next(0, 2); a channel dropdown lists Left to Bilateral.
    /// </summary>
    public enum AudioChannel
    {
        Left = 0,
        Right,
        Bilateral,
        Both
    }
}
