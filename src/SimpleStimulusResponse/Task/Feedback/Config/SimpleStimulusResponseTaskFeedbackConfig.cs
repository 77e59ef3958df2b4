namespace SimpleStimulusResponse.Task.Feedback.Config
{
    /// <summary>
    /// The feedback settings a task config JSON gives its practice or its assessment.
    /// </summary>
    public class SimpleStimulusResponseTaskFeedbackConfig { }
}
