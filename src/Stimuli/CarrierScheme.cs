/*
 * Carrier schemes valued 0 to 2; MAX, valued 3, counts them.
 */
namespace Stimuli
{
    public enum CarrierScheme
    {
        Tone,
        ToneCollection,
        Stream,
        MAX
    }
}
