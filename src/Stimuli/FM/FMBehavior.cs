/*
 * Frequency-modulation behaviors valued 0 to 3; MAX, valued 4, counts them.
 */
namespace Stimuli.FM
{
    public enum FMBehavior
    {
        Silence,
        Reference,
        Modulated,
        InverseModulated,
        MAX
    }
}
