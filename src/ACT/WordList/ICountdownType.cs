using BGC.Parameters;

namespace ACT.WordList
{
    /// <summary>
    /// Whether a countdown comes before the words, and how it runs.
    /// </summary>
    [PropertyGroupTitle("Countdown", "CountdownType")]
    [PropertyGroupInfo("Whether a countdown is shown before the words.")]
    public interface ICountdownType : IPropertyGroup
    {
    }
}
