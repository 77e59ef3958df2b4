using BGC.Parameters;

namespace Stimuli
{
    [PropertyGroupTitle("Softer Ear Level", "")]
    public interface ISofterEarLevel : IPropertyGroup
    {
        /// <summary>
        /// The level of the softer ear, in dB, given the louder ear's.
        /// </summary>
        double GetLevel(double louderLevel);
    }
}
