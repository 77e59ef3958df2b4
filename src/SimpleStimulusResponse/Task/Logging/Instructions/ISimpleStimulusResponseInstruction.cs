namespace SimpleStimulusResponse.Task.Logging.Instructions
{
    /// <summary>
    /// One of the instructions the event logger receives.
    /// </summary>
    public interface ISimpleStimulusResponseInstruction { }
}
