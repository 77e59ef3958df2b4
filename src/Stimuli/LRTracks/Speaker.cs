/*
 * Speaker identifiers valued 0 to 3; MAX, valued 4, counts them.
 */
namespace Stimuli.LRTracks
{
    public enum Speaker
    {
        M1,
        M2,
        F1,
        F2,
        MAX
    }
}
