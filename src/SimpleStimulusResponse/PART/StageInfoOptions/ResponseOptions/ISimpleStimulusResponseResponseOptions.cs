using BGC.Parameters;

namespace SimpleStimulusResponse.PART.StageInfoOptions.ResponseOptions
{
    /// <summary>
    /// A stage's choice of how the responses of a simple stimulus-response task are taken; the
    /// task config hands it on to the response view.
    /// </summary>
    public interface ISimpleStimulusResponseResponseOptions : IPropertyGroup { }
}
