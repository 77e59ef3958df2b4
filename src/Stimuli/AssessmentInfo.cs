namespace Stimuli
{
    /// <summary>
    /// What a bootstrapper tells its task's loggers of the assessment that its stage belongs to;
    /// they take it beside the stage info and the script context.
    /// </summary>
    public class AssessmentInfo
    {
    }
}
