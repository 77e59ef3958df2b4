/*
 * Following-channel choices valued 0 to 2; MAX, valued 3, counts them.
 */
namespace Stimuli.Clicks
{
    public enum FollowingChannelBehavior
    {
        Same,
        Opposite,
        Both,
        MAX
    }
}
