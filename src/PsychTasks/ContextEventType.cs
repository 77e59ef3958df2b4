namespace PsychTasks
{
    /// <summary>
    /// The kinds of event a task publishes to its stage's context. The acuity stage names the
    /// type and publishes none.
    /// </summary>
    public enum ContextEventType
    {
    }
}
