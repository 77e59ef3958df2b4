using BGC.Parameters;

namespace ACT.WordList
{
    /// <summary>
    /// How a Boston naming trial ends: after its maximum record time or on the continue button.
    /// </summary>
    [PropertyGroupTitle("End Trial", "EndTrialType")]
    [PropertyGroupInfo("How each image's trial ends.")]
    public interface IEndTrialType : IPropertyGroup
    {
    }
}
