using BGC.Parameters;

namespace SimpleStimulusResponse.PART.StageInfoOptions.ResponseOptions
{
    /// <summary>
    /// The responses as the task takes them by default, with nothing to set.
    /// </summary>
    [PropertyChoiceTitle("Default", "SimpleStimulusResponseDefaultResponseOptions")]
    public class SimpleStimulusResponseDefaultResponseOptions : CommonPropertyGroup, ISimpleStimulusResponseResponseOptions { }
}

namespace SimpleStimulusResponse.PART.StageInfoOptions.StimOptions
{
    /// <summary>
    /// The stimulus as the task presents it by default, with nothing to set.
    /// </summary>
    [PropertyChoiceTitle("Default", "SimpleStimulusResponseDefaultStimOptions")]
    public class SimpleStimulusResponseDefaultStimOptions : CommonPropertyGroup, ISimpleStimulusResponseStimulusOptions { }
}
