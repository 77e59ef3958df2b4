using BGC.Parameters;

namespace SimpleStimulusResponse.PART.StageInfoOptions.StimOptions
{
    /// <summary>
    /// A stage's choice of how the stimulus of a simple stimulus-response task is presented; the
    /// task config hands it on to the stimulus view.
    /// </summary>
    public interface ISimpleStimulusResponseStimulusOptions : IPropertyGroup { }
}
