/*
 * Reference or Silence for the other ear, valued 0 and 1; MAX, valued 2, counts them.
 */
namespace Stimuli.FM
{
    public enum FMOtherEar
    {
        Reference,
        Silence,
        MAX
    }
}
