/*
 * Diotic or Inverted modulation, valued 0 and 1; MAX, valued 2, counts them.
 */
namespace Stimuli.FM
{
    public enum FMBothEarsModulation
    {
        Diotic,
        Inverted,
        MAX
    }
}
