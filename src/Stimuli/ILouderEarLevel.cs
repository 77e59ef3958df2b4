using BGC.Parameters;

namespace Stimuli
{
    [PropertyGroupTitle("Louder Ear Level", "")]
    public interface ILouderEarLevel : IPropertyGroup
    {
        /// <summary>
        /// The level of the louder ear, in dB.
        /// </summary>
        double GetLevel();
    }
}
