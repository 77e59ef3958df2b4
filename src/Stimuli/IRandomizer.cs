namespace Stimuli
{
    /// <summary>
    /// A group that draws random numbers of its own; no caller in the program reads one through
    /// this interface.
    /// </summary>
    public interface IRandomizer
    {
    }
}
