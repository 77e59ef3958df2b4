namespace SimpleStimulusResponse.Task.DataSource.DataAccessor
{
    /// <summary>
    /// Reads the data of one version of a task; a feedback resource loads from it.
    /// </summary>
    public interface ISimpleStimulusResponseVersionDataAccessor { }
}
