namespace SimpleStimulusResponse.Task.DataSource.JsonInterpretation
{
    /// <summary>
    /// The header of a task config JSON, as its interpreter's result holds it.
    /// </summary>
    public class SimpleStimulusResponseTaskJsonHeaderInfo { }
}
