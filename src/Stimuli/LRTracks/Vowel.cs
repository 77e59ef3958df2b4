/*
 * Leading underscores let the names start with digits; MAX, valued 8, counts the eight vowel
 * members.
 */
namespace Stimuli.LRTracks
{
    public enum Vowel
    {
        _300Hz,
        _425Hz,
        _460Hz,
        _600Hz,
        _620Hz,
        _800Hz,
        _1000Hz,
        _1200Hz,
        MAX
    }
}
