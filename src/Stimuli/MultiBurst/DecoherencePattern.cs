/*
 * Rectangular or Diminishing patterns valued 0 and 1; MAX, valued 2, counts them.
 */
namespace Stimuli.MultiBurst
{
    public enum DecoherencePattern
    {
        Rectangular,
        Diminishing,
        MAX
    }
}
